/*
 * Admin pages to list, create, edit and delete contract copy records, each with localized Name,
 * Description and Body. Every action first checks the ManageGeneralEnteries permission; the model
 * factory then builds view models while the contract copy service reads and writes entities. Saves
 * follow one order: map the posted model onto an entity, persist it, write an activity log entry,
 * store the per-language values, add a success notification and redirect. When validation fails,
 * the factory rebuilds the model and the same form is shown again with the posted input.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// All dependencies come in through the constructor and are held in readonly fields, so the
    /// controller keeps no request data of its own between calls.
    /// </summary>
    public class GalmeRenContractCopyController : BaseAdminController
    {
        #region Fields
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IGalmeRenContractCopyModelFactory _elevgalmeRenContractCopyModelFactory;
        private readonly IGalmeRenContractCopyService _galmeRenContractCopyService;
        #endregion
        public GalmeRenContractCopyController(
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IGalmeRenContractCopyModelFactory elevgalmeRenContractCopyModelFactory,
            IGalmeRenContractCopyService galmeRenContractCopyService
            )
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevgalmeRenContractCopyModelFactory = elevgalmeRenContractCopyModelFactory;
            _galmeRenContractCopyService = galmeRenContractCopyService;
        }

        #region Utilities

        /// <summary>
        /// Update Attribute locales
        /// </summary>
        /// <param name="galmeRenContractCopy">Contract copy</param>
        /// <param name="model">Contract copy model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_contract_copy galmeRenContractCopy, GalmeRenContractCopyModel model)
        {
            // For each language entry in the posted model, saves the three localized texts against
            // the entity. It runs only after the entity has been inserted or updated, so the
            // values attach to the stored record. An empty Locales list saves nothing.
            foreach (var localized in model.Locales)
            {
                //localized Name
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractCopy, x => x.Name, localized.Name, localized.LanguageId);
                //localized Description
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractCopy, x => x.Description, localized.Description, localized.LanguageId);
                //localized Body
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractCopy, x => x.Body, localized.Body, localized.LanguageId);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Shows the list page with a fresh search model prepared by the factory; the grid then
        /// loads its rows through the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevgalmeRenContractCopyModelFactory.PrepareGalmeRenContractCopySearchModelAsync(new GalmeRenContractCopySearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractCopy/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(GalmeRenContractCopySearchModel searchModel)
        {
            // The grid calls this action by AJAX, so a denial returns the data-tables JSON form
            // rather than a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            // The factory applies the posted search and paging values and returns the matching
            // rows, which go back to the grid as JSON.
            var model = await _elevgalmeRenContractCopyModelFactory.PrepareGalmeRenContractCopyListModelAsync(searchModel);

            return Json(model);
        }
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A new empty model and no entity give the factory nothing to copy from, so the form
            // starts blank.
            var model = await _elevgalmeRenContractCopyModelFactory.PrepareGalmeRenContractCopyModelAsync(new GalmeRenContractCopyModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractCopy/Create.cshtml", model);
        }
        /// <summary>
        /// continueEditing is true when the posted form has a field named "save-continue", which
        /// decides where the user goes after saving.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenContractCopyModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When validation fails, the code after this block refills the posted model through
            // the factory, with no entity and the third argument set to true, and shows Create
            // again with the user's input.
            if (ModelState.IsValid)
            {
                // Builds a new entity from the posted values; nothing has been stored before this
                // point.
                var galmeRenContractCopy = model.ToEntity<galmeren_contract_copy>();

                // The insert runs before the activity log and the locale saving, because both use
                // this entity and its Id.
                await _galmeRenContractCopyService.InsertGalmeRenContractCopyAsync(galmeRenContractCopy);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenContractCopy",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenContractCopy"), galmeRenContractCopy.Id), galmeRenContractCopy);

                //attributes locales
                await UpdateAttributeLocalesAsync(galmeRenContractCopy, model);
                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync(
                        "Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractCopyCreatedSuccessfully"
                    ));
                // Example: a record saved as Id 7 with "save-continue" goes to Edit with id 7; a
                // plain save goes back to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenContractCopy.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenContractCopyModelFactory.PrepareGalmeRenContractCopyModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractCopy/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the record by id; an unknown id goes back to the list instead of showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var galmeRenContractCopy = await _galmeRenContractCopyService.GetGalmeRenContractCopyByIdAsync(id);
            if (galmeRenContractCopy == null)
                return RedirectToAction("List");

            // A null model together with the entity lets the factory build the edit model from the
            // stored values.
            var model = await _elevgalmeRenContractCopyModelFactory.PrepareGalmeRenContractCopyModelAsync(null, galmeRenContractCopy);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractCopy/Edit.cshtml", model);
        }

        /// <summary>
        /// This action is chosen only when the form posts "save" or "save-continue", so other
        /// submit buttons on the edit page do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenContractCopyModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a contract copy with the specified id
            var galmeRenContractCopy = await _galmeRenContractCopyService.GetGalmeRenContractCopyByIdAsync(model.Id);
            // The record is looked up before validation, so a post for an unknown or removed Id
            // returns to the list even when the form is invalid.
            if (galmeRenContractCopy == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the entity already loaded, so the update targets the
                // existing record and keeps its Id.
                galmeRenContractCopy = model.ToEntity(galmeRenContractCopy);
                await _galmeRenContractCopyService.UpdateGalmeRenContractCopyAsync(galmeRenContractCopy);
                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenContractCopy",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenContractCopy"), galmeRenContractCopy.Id), galmeRenContractCopy);

                //attributes locales
                await UpdateAttributeLocalesAsync(galmeRenContractCopy, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync(
                        "Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractCopyUpdatedSuccessfully"
                    ));

                // Same redirect choice as Create: stay on this record's Edit page or return to the
                // list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = galmeRenContractCopy.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenContractCopyModelFactory.PrepareGalmeRenContractCopyModelAsync(model, galmeRenContractCopy, true);

            // On invalid input the factory has refilled the posted model using the loaded entity,
            // with the third argument set, and the Edit form is shown again.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractCopy/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletion runs only on POST; an unknown id returns to the list without an error.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            var galmeRenContractCopy = await _galmeRenContractCopyService.GetGalmeRenContractCopyByIdAsync(id);
            if (galmeRenContractCopy == null)
                return RedirectToAction("List");

            // An exception from the delete, or from the logging and notification that follow it,
            // lands in the catch block.
            try
            {
                await _galmeRenContractCopyService.DeleteGalmeRenContractCopyAsync(galmeRenContractCopy);
                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenContractCopy",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenContractCopy"), galmeRenContractCopy.Id), galmeRenContractCopy);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync(
                        "Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractCopyDeletedSuccessfully"
                    ));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // Shows the exception to the admin as an error notification, then sends them back
                // to the record's Edit page using the Id still held in memory.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = galmeRenContractCopy.Id });
            }

        }
        #endregion
    }
}
