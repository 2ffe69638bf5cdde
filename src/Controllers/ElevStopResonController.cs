/*
 * Admin pages for managing stop-reason records: a searchable list, create, edit and delete. Every
 * action first checks the same permission and returns an access-denied result if it fails. GET
 * actions build their view models through the model factory and render plugin views by explicit
 * path. The list grid gets its rows from a separate POST that returns JSON. Saving maps the posted
 * model onto an entity, persists it through the service, logs the activity, stores per-language
 * Name and FullDesription values, shows a success notice and redirects.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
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
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevStopResonController : BaseAdminController
    {
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;

        /// <summary>
        /// Builds the search model, the JSON list model and the create/edit model, so the actions
        /// never fill view models themselves.
        /// </summary>
        private readonly IElevStopResonModelFactory _elevelevStopResonModelFactory;
        private readonly IElevStopResonService _elevStopResonService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        public ElevStopResonController(
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevStopResonModelFactory elevelevStopResonModelFactory,
            IElevStopResonService elevStopResonService, IGenericAttributeService genericAttributeService, IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevStopResonModelFactory = elevelevStopResonModelFactory;
            _elevStopResonService = elevStopResonService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        /// <summary>
        /// Loops over the posted Locales and saves Name and FullDesription for each entry's
        /// LanguageId. An empty Locales collection saves nothing. Callers run it after insert or
        /// update, so the entity already carries its database Id for the localized values.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_stop_reason elevStopReson, ElevStopResonModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStopReson,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevStopReson,
                    x => x.FullDesription,
                    localized.FullDesription,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Renders only the empty grid page from a fresh search model; the grid's rows are fetched
        /// afterwards by the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevStopResonModelFactory.PrepareElevStopResonSearchModelAsync(new ElevStopResonSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopReason/List.cshtml", model);
        }

        /// <summary>
        /// Serves the grid's data request, so a denied request gets a JSON denial instead of an
        /// HTML view the grid could not read.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevStopResonSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevelevStopResonModelFactory.PrepareElevStopResonListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passes a new model with a null entity so the factory prepares a blank form with no
        /// existing record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevStopResonModelFactory.PrepareElevStopResonModelAsync(new ElevStopResonModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopReason/Create.cshtml", model);
        }

        /// <summary>
        /// The ParameterBasedOnFormName attribute sets continueEditing to true when the form was
        /// sent with the "save-continue" button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStopResonModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return AccessDeniedView();

            // When validation fails, nothing is written; the posted values are returned to the
            // Create view after the factory prepares them again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStopReson = model.ToEntity<elev_stop_reason>();
                // The insert runs before logging and locale saving, because both use the new
                // record's Id.
                await _elevStopResonService.InsertElevStopResonAsync(elevStopReson);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStopReson",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStopReson"), elevStopReson.Id), elevStopReson);

                await UpdateAttributeLocalesAsync(elevStopReson, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStopResonCreatedSuccessfully"));

                // With "save-continue", a new record with Id 7 redirects to Edit?id=7; a plain
                // save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStopReson.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevStopResonModelFactory.PrepareElevStopResonModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopReason/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the record by route id and sends the user back to the list when no record matches,
        /// instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return AccessDeniedView();

            //try to get a stop reason with the specified id
            var elevStopReson = await _elevStopResonService.GetElevStopResonByIdAsync(id);
            if (elevStopReson == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevStopResonModelFactory.PrepareElevStopResonModelAsync(null, elevStopReson);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopReason/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts from the "save" or "save-continue"
        /// buttons; continueEditing works as in Create.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStopResonModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return AccessDeniedView();

            //try to get a stop reason with the specified id
            var elevStopReson = await _elevStopResonService.GetElevStopResonByIdAsync(model.Id);
            if (elevStopReson == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity rather than building a new one, so
                // the update keeps the same record and Id.
                elevStopReson = model.ToEntity(elevStopReson);
                await _elevStopResonService.UpdateElevStopResonAsync(elevStopReson);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStopReson",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStopReson"), elevStopReson.Id), elevStopReson);

                // Localized values are saved after the main update, so a failure in the update
                // stops the request before any locale is written.
                await UpdateAttributeLocalesAsync(elevStopReson, model);

                _notificationService.SuccessNotification(await _localizationService
                    .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStopResonUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevStopReson.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevStopResonModelFactory.PrepareElevStopResonModelAsync(model, elevStopReson, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopReason/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes by id, and a missing record redirects to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopReasonListCreateDelete))
                return AccessDeniedView();

            //try to get a stop reason with the specified id
            var elevStopReson = await _elevStopResonService.GetElevStopResonByIdAsync(id);
            if (elevStopReson == null)
                return RedirectToAction("List");

            try
            {
                // The delete runs inside try, so a failure raised by the service becomes a
                // notification rather than an error page.
                await _elevStopResonService.DeleteElevStopResonAsync(elevStopReson);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStopReson",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStopReson"), elevStopReson.Id), elevStopReson);

                _notificationService.SuccessNotification(await _localizationService
                    .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStopResonDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // Shows the exception as an error notification; the true argument also writes it
                // to the log. The user then returns to the Edit page of the record that could not
                // be deleted.
                await _notificationService.ErrorNotificationAsync(exc, true);
                return RedirectToAction("Edit", new { id = elevStopReson.Id });
            }
        }
    }
}
