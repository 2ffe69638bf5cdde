/*
 * Admin CRUD screens for galmeren_introduction records, gated by one permission check on every
 * action. GET actions build view models through the model factory and render plugin views by full
 * path, while the List POST returns JSON for the grid. Create and Edit posts map the model onto an
 * entity, persist it through the service, log an activity, save per-language Name, Description and
 * Body, then notify and redirect. Delete removes the record and logs it, and on an exception shows
 * the error and returns to that record's edit page.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Web.Framework.Models;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Messages;
using Nop.Services.Catalog;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Nop.Services.Configuration;
using Nop.Web.Framework.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Inherits the admin base controller, which supplies AccessDeniedView and
    /// AccessDeniedDataTablesJson, the two denial responses used below.
    /// </summary>
    public class GalmeRenIntroductionController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Builds the search, list and edit models; every view and the grid JSON get their model
        /// from here and not straight from the service.
        /// </summary>
        private readonly IGalmeRenIntroDuctionModelFactory _elevgalmeRenIntroDuctionModelFactory;
        /// <summary>
        /// Handles reading and writing the entities; the controller does no data access of its own.
        /// </summary>
        private readonly IGalmeRenIntroDuctionService _galmeRenIntroDuctionService;

        #endregion

        #region Ctor

        public GalmeRenIntroductionController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IGalmeRenIntroDuctionModelFactory elevgalmeRenIntroDuctionModelFactory,
            IGalmeRenIntroDuctionService galmeRenIntroDuctionService)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevgalmeRenIntroDuctionModelFactory = elevgalmeRenIntroDuctionModelFactory;
            _galmeRenIntroDuctionService = galmeRenIntroDuctionService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Writes the localized values for one entity, making three saves per entry in
        /// model.Locales: Name, Description and Body, each keyed by that entry's LanguageId. With
        /// two language entries that makes six saves, and an empty Locales list saves nothing. The
        /// entity must already have its Id, so callers run this after the insert or update.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_introduction galmeRenIntroDuction, GalmeRenIntroDuctionModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenIntroDuction,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenIntroDuction,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenIntroDuction,
                    x => x.Body,
                    localized.Body,
                    localized.LanguageId);
            }
        }
        #endregion

        #region Methods
        public virtual async Task<IActionResult> List()
        {
            // Every action checks this same permission, so changing it here alone would leave the
            // other actions on the old rule.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Starts from an empty search model; the factory fills in the defaults the list page
            // needs before the grid posts back to the List overload below.
            var model = await _elevgalmeRenIntroDuctionModelFactory.PrepareGalmeRenIntroDuctionSearchModelAsync(new GalmeRenIntroDuctionSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenIntroduction/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(GalmeRenIntroDuctionSearchModel searchModel)
        {
            // A denied grid request gets the data-tables JSON denial, not a view, because the
            // caller expects JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            // The posted search model carries the grid's paging and filter values, and the factory
            // turns them into the rows sent back as JSON.
            var model = await _elevgalmeRenIntroDuctionModelFactory.PrepareGalmeRenIntroDuctionListModelAsync(searchModel);
            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A fresh form passes a new model and no entity. The last argument is false here,
            // while a failed post passes true.
            var model = await _elevgalmeRenIntroDuctionModelFactory.PrepareGalmeRenIntroDuctionModelAsync(new GalmeRenIntroDuctionModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenIntroduction/Create.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenIntroDuctionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Maps the posted model into a new entity; the mapping happens only after
                // validation has passed.
                var galmeRenIntroDuction = model.ToEntity<galmeren_introduction>();
                // The insert must come before the activity log entry and the locale save, because
                // both use galmeRenIntroDuction.Id, which is set when the row is inserted.
                await _galmeRenIntroDuctionService.InsertGalmeRenIntroDuctionAsync(galmeRenIntroDuction);

                // The resource string is formatted with the new Id, so the log text holds the
                // record number that the insert above just produced.
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenIntroDuction",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenIntroDuction"), galmeRenIntroDuction.Id), galmeRenIntroDuction);

                //update model attribute locales
                await UpdateAttributeLocalesAsync(galmeRenIntroDuction, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenIntroDuctionCreatedSuccessfully"));

                // Save-continue opens the edit page for the new Id; a plain save goes back to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenIntroDuction.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenIntroDuctionModelFactory.PrepareGalmeRenIntroDuctionModelAsync(model, null, true);
            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenIntroduction/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // An unknown id sends the user back to the list rather than showing an empty form.
            galmeren_introduction? galmeRenIntroDuction = await _galmeRenIntroDuctionService.GetGalmeRenIntroDuctionByIdAsync(id);
            if (galmeRenIntroDuction == null)
                return RedirectToAction("List");

            // No posted model exists yet, so the factory builds the model from the stored entity
            // alone.
            var model = await _elevgalmeRenIntroDuctionModelFactory.PrepareGalmeRenIntroDuctionModelAsync(null, galmeRenIntroDuction, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenIntroduction/Edit.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenIntroDuctionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a GalmeRenIntroDuction with the specified id
            galmeren_introduction galmeRenIntroDuction = await _galmeRenIntroDuctionService.GetGalmeRenIntroDuctionByIdAsync(model.Id);
            if (galmeRenIntroDuction == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity, so the result keeps the loaded
                // entity's Id and any fields the model does not carry.
                galmeRenIntroDuction = model.ToEntity(galmeRenIntroDuction);

                await _galmeRenIntroDuctionService.UpdateGalmeRenIntroDuctionAsync(galmeRenIntroDuction);

                await _customerActivityService.InsertActivityAsync("EditGalmeRenIntroDuction",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenIntroDuction"), galmeRenIntroDuction.Id), galmeRenIntroDuction);

                //update attribute locales
                await UpdateAttributeLocalesAsync(galmeRenIntroDuction, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenIntroDuctionUpdatedSuccessfully"));


                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenIntroDuction.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenIntroDuctionModelFactory.PrepareGalmeRenIntroDuctionModelAsync(model, galmeRenIntroDuction, true);
            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenIntroduction/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A missing record redirects to the list with no notification.
            galmeren_introduction? galmeRenIntroDuction = await _galmeRenIntroDuctionService.GetGalmeRenIntroDuctionByIdAsync(id);
            if (galmeRenIntroDuction == null)
                return RedirectToAction("List");

            try
            {
                await _galmeRenIntroDuctionService.DeleteGalmeRenIntroDuctionAsync(galmeRenIntroDuction);

                // The deleted entity is still held in memory, so its Id is still there for the log
                // text after the delete call.
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenIntroDuction",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenIntroDuction"), galmeRenIntroDuction.Id), galmeRenIntroDuction);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenIntroDuctionDeletedSuccessfully"));
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = galmeRenIntroDuction.Id });
            }
        }
        #endregion
    }
}
