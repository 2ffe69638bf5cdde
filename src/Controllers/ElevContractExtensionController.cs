/*
 * Admin pages for creating, listing, editing, deleting and printing elev_contract_extension
 * records in a nopCommerce plugin. Each action first checks a permission from
 * SupportRequestsPermissionProvider for its operation, and answers with an access-denied view, or
 * DataTables JSON for the grid, when that check fails. The model factory builds the search, list
 * and edit models, and the service loads and stores entities. After an insert or update, the
 * localized Title, Greeting, Opening and Footer values are saved per language, a customer activity
 * is logged and a success notification is queued before redirecting.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System.Linq.Expressions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Nop.Services.Common;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevContractExtensionController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, grid and edit models passed to the views. Its third argument to
        /// PrepareElevContractExtensionModelAsync is set to true only when redisplaying a posted
        /// form.
        /// </summary>
        private readonly IElevContractExtensionModelFactory _elevElevContractExtensionModelFactory;
        private readonly IElevContractExtensionService _elevContractExtensionService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies come from dependency injection and are only stored here.
        /// </summary>
        public ElevContractExtensionController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevContractExtensionModelFactory elevElevContractExtensionModelFactory,
            IElevContractExtensionService elevContractExtensionService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevElevContractExtensionModelFactory = elevElevContractExtensionModelFactory;
            _elevContractExtensionService = elevContractExtensionService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// For each entry in model.Locales, this saves four localized properties, each keyed by
        /// that entry's LanguageId. For example, two locale entries lead to eight
        /// SaveLocalizedValueAsync calls, and an empty Locales collection saves nothing. The entity
        /// must already be stored, so both Create and Edit call this after the insert or update.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_contract_extension elevContractExtension, ElevContractExtensionModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Title,
                    localized.Title,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Greeting,
                    localized.Greeting,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Opening,
                    localized.Opening,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Footer,
                    localized.Footer,
                    localized.LanguageId);
            }
        }

        #endregion

        #region ElevContractExtension list / create / edit / delete

        /// <summary>
        /// The GET list page starts from an empty search model, which the factory fills with
        /// defaults. The view is named by its full path under the plugin's folder.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionList))
                return AccessDeniedView();

            var model = await _elevElevContractExtensionModelFactory.PrepareElevContractExtensionSearchModelAsync(new ElevContractExtensionSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtension/List.cshtml", model);
        }

        /// <summary>
        /// The grid posts here to get rows. A failed permission check returns DataTables-shaped
        /// JSON rather than an HTML page, so the grid can handle the denial.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevContractExtensionSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionList))
                return await AccessDeniedDataTablesJson();

            var model = await _elevElevContractExtensionModelFactory.PrepareElevContractExtensionListModelAsync(searchModel);
            return Json(model);
        }


        /// <summary>
        /// Passing a new model and a null entity asks the factory to prepare a blank create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionCreate))
                return AccessDeniedView();

            var model = await _elevElevContractExtensionModelFactory.PrepareElevContractExtensionModelAsync(new ElevContractExtensionModel(), null);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtension/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form contains the
        /// "save-continue" button field. Otherwise it stays false.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevContractExtensionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionCreate))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The posted model is mapped to a new entity. The Id used later by the activity
                // log, the localized values and the Edit redirect is read only after the insert.
                var elevContractExtension = model.ToEntity<elev_contract_extension>();

                await _elevContractExtensionService.InsertElevContractExtensionAsync(elevContractExtension);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevContractExtension",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevContractExtension"), elevContractExtension.Id), elevContractExtension);

                // Localized values are saved after the insert and activity log, so the entity they
                // refer to already exists.
                await UpdateAttributeLocalesAsync(elevContractExtension, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractExtensionCreatedSuccessfully"));

                // "Save and continue" reopens the new record in Edit. A plain save returns to the
                // list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevContractExtension.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevContractExtensionModelFactory.PrepareElevContractExtensionModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtension/Create.cshtml", model);
        }

        /// <summary>
        /// Only the id is handed to the Report view as its model. No record is loaded or checked
        /// here, so the view itself deals with whatever id arrives.
        /// </summary>
        public virtual async Task<IActionResult> PrintContractExtension(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionPrint))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtension/Report.cshtml", id);
        }


        /// <summary>
        /// If no record has this id, the user is sent back to the list instead of being shown an
        /// error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionEdit))
                return AccessDeniedView();

            var elevContractExtension = await _elevContractExtensionService.GetElevContractExtensionByIdAsync(id);
            if (elevContractExtension == null)
                return RedirectToAction("List");


            //prepare model
            var model = await _elevElevContractExtensionModelFactory.PrepareElevContractExtensionModelAsync(null, elevContractExtension);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtension/Edit.cshtml", model);
        }



        /// <summary>
        /// FormValueRequired lets this action match only posts that carry the "save" or
        /// "save-continue" field. ParameterBasedOnFormName then turns "save-continue" into
        /// continueEditing.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevContractExtensionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionEdit))
                return AccessDeniedView();

            // The stored record is loaded before the validity check. This lets an invalid form be
            // redisplayed together with the entity's data, and a stale id sends the user back to
            // the list.
            var elevContractExtension = await _elevContractExtensionService.GetElevContractExtensionByIdAsync(model.Id);
            if (elevContractExtension == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // ToEntity with an existing instance copies the posted values onto the loaded
                // entity instead of creating a new one, so the update targets the same record.
                elevContractExtension = model.ToEntity(elevContractExtension);
                await _elevContractExtensionService.UpdateElevContractExtensionAsync(elevContractExtension);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevContractExtension",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContractExtension"), elevContractExtension.Id), elevContractExtension);

                // Localized values are rewritten for every locale entry posted with the form.
                await UpdateAttributeLocalesAsync(elevContractExtension, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractExtensionUpdatedSuccessfully"));

                // Redirecting after a successful post keeps a browser refresh from resubmitting
                // the form.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevContractExtension.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevContractExtensionModelFactory.PrepareElevContractExtensionModelAsync(model, elevContractExtension, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtension/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletion is accepted only through POST. A missing record redirects to the list with no
        /// notification.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionDelete))
                return AccessDeniedView();

            var elevContractExtension = await _elevContractExtensionService.GetElevContractExtensionByIdAsync(id);
            if (elevContractExtension == null)
                return RedirectToAction("List");

            // A failure while deleting or logging is shown as an error notification. The user is
            // then returned to the same record's Edit page instead of the list.
            try
            {
                await _elevContractExtensionService.DeleteElevContractExtensionAsync(elevContractExtension);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevContractExtension",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContractExtension"), elevContractExtension.Id), elevContractExtension);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractExtensionDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // The id comes from the entity loaded before the try block, so it is still
                // available here after the delete fails.
                return RedirectToAction("Edit", new { id = elevContractExtension.Id });
            }

        }

        #endregion

    }
}
