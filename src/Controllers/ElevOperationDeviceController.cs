/*
 * Serves the admin pages that list, create, edit and delete elev_operation_device records. Every
 * action first checks the ManageGeneralEnteries permission from SupportRequestsPermissionProvider
 * and stops with an access-denied result if the check fails. GET actions ask
 * IElevOperationDeviceModelFactory for a model and render a view under the plugin's
 * Admin/ElevOperationDevice folder. POST actions map the bound model to the entity and persist it
 * through IElevOperationDeviceService. They then write an activity log entry, save per-language
 * Name and FullDescription values, show a localized notification and redirect.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevOperationDeviceController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list and form models that the actions render or return as JSON; the
        /// form method takes a model, an entity and an optional flag, and callers choose which of
        /// these to supply.
        /// </summary>
        private readonly IElevOperationDeviceModelFactory _elevelevOperationDeviceModelFactory;
        private readonly IElevOperationDeviceService _elevOperationDeviceService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext; 

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected collaborators; no work happens at construction.
        /// </summary>
        public ElevOperationDeviceController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevOperationDeviceModelFactory elevelevOperationDeviceModelFactory,
            IElevOperationDeviceService elevOperationDeviceService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevOperationDeviceModelFactory = elevelevOperationDeviceModelFactory;
            _elevOperationDeviceService = elevOperationDeviceService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Update locales
        /// </summary>
        /// <param name="elevOperationDevice">Elev Operation Device</param>
        /// <param name="model">Elev Operation Device model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_operation_device elevOperationDevice, ElevOperationDeviceModel model)
        
        {
            // Each entry in model.Locales costs two saves, one for Name and one for
            // FullDescription, keyed by that entry's LanguageId. An empty Locales collection makes
            // no calls, so stored translations stay as they were. Values are handed on exactly as
            // posted; what an empty value does to a stored translation is decided by
            // SaveLocalizedValueAsync.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationDevice,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationDevice,
                    x => x.FullDescription, 
                    localized.FullDescription,
                    localized.LanguageId);

            }
        }



        #endregion

        #region List

        /// <summary>
        /// Renders the search page from a freshly prepared, empty search model; row data is
        /// produced separately by the POST overload, which returns JSON.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // On failure this page-returning action renders the access-denied view and prepares no
            // model.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevOperationDeviceModelFactory.PrepareElevOperationDeviceSearchModelAsync(new ElevOperationDeviceSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationDevice/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevOperationDeviceSearchModel searchModel)
        {
            // A denied request gets the DataTables-style JSON error rather than a view, matching
            // the JSON this action returns on success.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevelevOperationDeviceModelFactory.PrepareElevOperationDeviceListModelAsync(searchModel);

            return Json(model);
        }

        #endregion

        #region Create / Edit / Delete

        /// <summary>
        /// Passes a new model and a null entity, so the factory prepares a blank create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(new ElevOperationDeviceModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationDevice/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains the
        /// save-continue button, letting one action serve both Save and Save-and-continue.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevOperationDeviceModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // If validation fails, nothing is written: control falls through to rebuild the model
            // with the flag set to true and show the create form again with the posted values.
            if (ModelState.IsValid)
            {
                var elevOperationDevice = model.ToEntity<elev_operation_device>();
               
                // The insert has to come first, because the activity log message is formatted with
                // elevOperationDevice.Id and the localized values are saved against this same
                // entity.
                await _elevOperationDeviceService.InsertElevOperationDeviceAsync(elevOperationDevice);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevOperationDevice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevOperationDevice"), elevOperationDevice.Id), elevOperationDevice);
                // Locales are saved only after the insert and the log entry. If an earlier step
                // throws, no translations are written and no success notification appears.
                await UpdateAttributeLocalesAsync(elevOperationDevice, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevOperationDeviceCreatedSuccessfully"));

                // With continueEditing false the user returns to the list. With it true the user
                // lands on the edit page for the record just created, addressed by its Id.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new {id = elevOperationDevice.Id });
            }

            //prepare model
            model = await _elevelevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationDevice/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the record by id. An unknown id redirects to the list instead of showing an error.
        /// The factory receives a null model and the entity, so the form is filled from stored
        /// data.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an operation device with the specified id
            var elevOperationDevice = await _elevOperationDeviceService.GetElevOperationDeviceByIdAsync(id);
            if (elevOperationDevice == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(null, elevOperationDevice);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationDevice/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle only posts that carry the save or
        /// save-continue button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevOperationDeviceModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an operation device with the specified id
            var elevOperationDevice = await _elevOperationDeviceService.GetElevOperationDeviceByIdAsync(model.Id);
            // The record is looked up again by model.Id instead of being built from the form; if
            // it no longer exists the user is sent to the list and nothing is written.
            if (elevOperationDevice == null)
                return RedirectToAction("List");

            // On invalid input the factory receives both the posted model and the loaded entity,
            // with the flag true, and the edit form is shown again.
            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded instance; that same instance is then used
                // for the update, the log entry and the locale saves.
                elevOperationDevice = model.ToEntity(elevOperationDevice);

                await _elevOperationDeviceService.UpdateElevOperationDeviceAsync(elevOperationDevice);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevOperationDevice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevOperationDevice"), elevOperationDevice.Id), elevOperationDevice);

                // Translations are written after the main update and its activity log entry, in
                // the same order as in Create.
                await UpdateAttributeLocalesAsync(elevOperationDevice, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevOperationDeviceUpdatedSuccessfully"));

                // Save returns to the list, while save-continue reloads this record's edit page
                // through a redirect, so refreshing the browser does not post the form again.
                if (!continueEditing)
                    return RedirectToAction("List");

            
                return RedirectToAction("Edit", new { id = elevOperationDevice.Id});
            }

            //prepare model
            model = await _elevelevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(model, elevOperationDevice, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationDevice/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletion is accepted only by POST and needs the same permission as editing; an id with
        /// no record redirects to the list without error.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an operation device with the specified id
            var elevOperationDevice = await _elevOperationDeviceService.GetElevOperationDeviceByIdAsync(id);
            if (elevOperationDevice == null)
                return RedirectToAction("List");

            // Any exception thrown by the delete, the activity log or the notification lookup is
            // caught here. It is shown as an error notification, and the user is sent to the edit
            // page for the same Id instead of the list.
            try
            {
                // The activity log entry and success message below are written only when this call
                // returns without throwing.
                await _elevOperationDeviceService.DeleteElevOperationDeviceAsync(elevOperationDevice);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevOperationDevice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevOperationDevice"), elevOperationDevice.Id),
                    elevOperationDevice);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevOperationDeviceDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevOperationDevice.Id });
            }
        }

        #endregion

    }
}
