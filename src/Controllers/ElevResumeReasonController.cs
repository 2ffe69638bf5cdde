/*
 * Admin screens for listing, creating, editing and deleting elev_resume_reason records. Each
 * action first checks the same permission and returns an access-denied result if it fails. The
 * model factory builds the search, list and edit models, and the service reads and writes the
 * entities. Create and edit map the posted model onto an entity, store it, write an activity-log
 * entry, save the per-language Name and FullDesription values, show a success notice and redirect.
 * Delete does the same store, log and notify sequence inside a try block and sends errors back to
 * the edit page.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Framework.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevResumeReasonController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Model factory used by every view-rendering action and by the grid's JSON list.
        /// </summary>
        private readonly IElevResumeReasonModelFactory _elevelevResumeReasonModelFactory;
        private readonly IElevResumeReasonService _elevResumeReasonService;

        #endregion

        #region Ctor

        public ElevResumeReasonController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IElevResumeReasonModelFactory elevelevResumeReasonModelFactory,
            IElevResumeReasonService elevResumeReasonService)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevelevResumeReasonModelFactory = elevelevResumeReasonModelFactory;
            _elevResumeReasonService = elevResumeReasonService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Writes two localized values, Name and FullDesription, for each entry in model.Locales.
        /// It calls the save once per field for every language entry, so three languages mean six
        /// calls. If Locales is empty, nothing is written.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_resume_reason elevResumeReason, ElevResumeReasonModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevResumeReason,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevResumeReason,
                    x => x.FullDesription,
                    localized.FullDesription,
                    localized.LanguageId);
            }
        }
        #endregion

        public virtual async Task<IActionResult> List()
        {
            // The GET actions answer a failed check with the access-denied view, while the grid's
            // POST answers with data-tables JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return AccessDeniedView();
            var searchModel = await _elevelevResumeReasonModelFactory.PrepareElevResumeReasonSearchModelAsync(new ElevResumeReasonSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevResumeReason/List.cshtml", searchModel);
        }

        /// <summary>
        /// Posted by the list page's grid with paging and filter values, and answered as JSON
        /// rather than a view so the grid can read the rows.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevResumeReasonSearchModel searchModel)
        {
            // The grid expects JSON, so a refusal here comes back as data-tables JSON rather than
            // a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return await AccessDeniedDataTablesJson();
            var model = await _elevelevResumeReasonModelFactory.PrepareElevResumeReasonListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return AccessDeniedView();
            // Starts from a blank model with no entity and the third argument false; the
            // failed-validation path below passes true instead.
            var model = await _elevelevResumeReasonModelFactory.PrepareElevResumeReasonModelAsync(new ElevResumeReasonModel(), null, false);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevResumeReason/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true when the form was submitted with the save-continue button, and
        /// false for the plain save.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevResumeReasonModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return AccessDeniedView();

            // On invalid input nothing is stored, and the posted model is rebuilt and shown again
            // on the create view.
            if (ModelState.IsValid)
            {
                var elevResumeReason = model.ToEntity<elev_resume_reason>();
                await _elevResumeReasonService.InsertElevResumeReasonAsync(elevResumeReason);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevResumeReason",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevResumeReason"), elevResumeReason.Id), elevResumeReason);
                // Locales are saved after the insert, using the same entity object whose Id the
                // log entry and redirect also read.
                await UpdateAttributeLocalesAsync(elevResumeReason, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevResumeReasonCreatedSuccessfully"));

                // Save-continue opens the new record's edit page, and plain save returns to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevResumeReason.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevResumeReasonModelFactory.PrepareElevResumeReasonModelAsync(model, null, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevResumeReason/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id sends the user back to the list instead of showing an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return AccessDeniedView();
            var elevResumeReason = await _elevResumeReasonService.GetElevResumeReasonByIdAsync(id);
            if (elevResumeReason == null)
                return RedirectToAction("List");
            // Here the model is built from the stored entity, with no posted model given.
            var model = await _elevelevResumeReasonModelFactory.PrepareElevResumeReasonModelAsync(null, elevResumeReason, false);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevResumeReason/Edit.cshtml", model);
        }
        
        /// <summary>
        /// This POST overload is picked only when the form carries a save or save-continue value,
        /// and save-continue also sets continueEditing.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevResumeReasonModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return AccessDeniedView();

            // The stored entity is loaded before validation so that an invalid post can be redrawn
            // with it, and a missing record ends at the list.
            var elevResumeReason = await _elevResumeReasonService.GetElevResumeReasonByIdAsync(model.Id);
            if (elevResumeReason == null)
                return RedirectToAction("List");
            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity rather than creating a new one,
                // so the entity keeps its identity for the update.
                elevResumeReason = model.ToEntity(elevResumeReason);
                await _elevResumeReasonService.UpdateElevResumeReasonAsync(elevResumeReason);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevResumeReason",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevResumeReason"), elevResumeReason.Id), elevResumeReason);
                // Locale values are written after the update, using the same entity.
                await UpdateAttributeLocalesAsync(elevResumeReason, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevResumeReasonUpdatedSuccessfully"));


                return continueEditing ? RedirectToAction("Edit", new { id = elevResumeReason.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevResumeReasonModelFactory.PrepareElevResumeReasonModelAsync(model, elevResumeReason, true);
            // Shows the edit view again with the posted values, built with the stored entity and
            // the third argument true.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevResumeReason/Edit.cshtml", model);
        }

        /// <summary>
        /// Only a POST can delete, and an unknown id goes back to the list without any change.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopResumeReasonListCreateDelete))
                return AccessDeniedView();
            var elevResumeReason = await _elevResumeReasonService.GetElevResumeReasonByIdAsync(id);
            if (elevResumeReason == null)
                return RedirectToAction("List");

            // A failure in the delete, the log write or the notice ends in the catch, not in an
            // unhandled error.
            try
            {
                await _elevResumeReasonService.DeleteElevResumeReasonAsync(elevResumeReason);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevResumeReason",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevResumeReason"), elevResumeReason.Id), elevResumeReason);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevResumeReasonDeletedSuccessfully"));
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The exception is shown to the user as an error notice, and they go back to the
                // edit page of the record that was not deleted.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevResumeReason.Id });
            }
        }
    }
}
