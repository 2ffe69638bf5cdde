/*
 * Serves the admin pages for stage resume records, where each permission check is specific to its
 * action. The GET actions ask the resume model factory for a model and render a plugin view. The
 * POST actions validate the form, map it to an elev_stage_resume entity, convert the entered date
 * to UTC, persist the entity and write an activity log entry. They then show a notification and
 * redirect. Create also looks up the stage detail the new resume points to and that detail's
 * parent stage, and flags both as working. The grid on the list page gets its rows as JSON from
 * the POST List action.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Logging;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Services.Helpers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Admin-area controller whose actions each check their own permission before touching any
    /// data.
    /// </summary>
    public class ElevStageResumeController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Builds the search, list and create/edit models; every action that renders a view or grid
        /// goes through it.
        /// </summary>
        private readonly IElevStageResumeModelFactory _elevelevStageResumeModelFactory;
        private readonly IElevStageResumeService _elevStageResumeService;
        /// <summary>
        /// Converts ResumeDateUtc from the current user's time zone to UTC before it is stored.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// The stage and stage detail services are used only by Create, to set IsWorking on the
        /// records linked to a new resume.
        /// </summary>
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageDetailService _elevStageDetailService;
        #endregion Fields
        #region Ctor

        /// <summary>
        /// All dependencies arrive through constructor injection and are kept unchanged for the
        /// controller's lifetime.
        /// </summary>
        public ElevStageResumeController(IElevStageService elevStageService,
            IElevStageDetailService elevStageDetailService,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IElevStageResumeModelFactory elevelevStageResumeModelFactory,
            IElevStageResumeService elevStageResumeService)
        {
            _elevStageService = elevStageService;
            _elevStageDetailService = elevStageDetailService;
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevelevStageResumeModelFactory = elevelevStageResumeModelFactory;
            _elevStageResumeService = elevStageResumeService;
        }

        #endregion Ctor

        #region Methods
        /// <summary>
        /// Renders the list page with an empty search model; the rows are fetched afterwards
        /// through the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Without the list permission the user gets the access-denied view instead of the
            // page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeList))
                return AccessDeniedView();


            //prepare model
            var model = await _elevelevStageResumeModelFactory.PrepareElevStageResumeSearchModelAsync(new ElevStageResumeSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageResume/List.cshtml", model);
        }

        /// <summary>
        /// Answers the grid's data request; the search model carries the filter and paging values.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevStageResumeSearchModel searchModel)
        {
            // Denial returns data-table-shaped JSON rather than an HTML page, so the grid can
            // handle it.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevelevStageResumeModelFactory.PrepareElevStageResumeListModelAsync(searchModel);
            return Json(model);
        }

        /// <summary>
        /// First display of the create form: no entity and false as the third argument, while
        /// re-displays after a failed post pass true.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevStageResumeModelFactory.PrepareElevStageResumeModelAsync(new ElevStageResumeModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageResume/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the submitted form contains a
        /// field named "save-continue".
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageResumeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeCreate))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Maps the posted model onto a new entity; the date is overwritten on the next
                // line.
                var elevStageResume = model.ToEntity<elev_stage_resume>();
                // A null date stays null, otherwise it is read as local time in the user's zone,
                // e.g. 10:00 entered in a UTC+03:30 zone is stored as 06:30 UTC.
                elevStageResume.ResumeDateUtc = model.ResumeDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime((DateTime)model.ResumeDateUtc, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // Inserting first gives the entity its Id, which the activity log and the
                // continue-editing redirect both use.
                await _elevStageResumeService.InsertElevStageResumeAsync(elevStageResume);

                // StageId is looked up as a stage detail id, and that detail's ElevStageId then
                // leads to the parent stage.
                var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageResume.StageId);
                var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageDetail.ElevStageId);
                // Both the parent stage and its detail are flagged as working once a resume is
                // recorded for them.
                elevStage.IsWorking = true;
                elevStageDetail.IsWorking = true;

                await _elevStageService.UpdateElevStageAsync(elevStage);
                await _elevStageDetailService.UpdateElevStageDetailAsync(elevStageDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageResume"), elevStageResume.Id), elevStageResume);

                
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageResumeCreatedSuccessfully"));

                // "save-continue" reopens the new record in Edit; plain save goes back to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStageResume.Id }) : RedirectToAction("List");
            }
            //prepare model
            model = await _elevelevStageResumeModelFactory.PrepareElevStageResumeModelAsync(model, null, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageResume/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeEdit))
                return AccessDeniedView();

            //try to get a stage resume with the specified id
            var elevStageResume = await _elevStageResumeService.GetElevStageResumeByIdAsync(id);
            // An unknown id silently returns to the list rather than showing an error.
            if (elevStageResume == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevStageResumeModelFactory.PrepareElevStageResumeModelAsync(null, elevStageResume, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageResume/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle the post only when the form carries a "save"
        /// or "save-continue" value.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageResumeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeEdit))
                return AccessDeniedView();

            //try to get a stage resume with the specified id
            var elevStageResume = await _elevStageResumeService.GetElevStageResumeByIdAsync(model.Id);
            // The record is reloaded by the posted Id, so a stale or tampered Id ends at the list
            // without any update.
            if (elevStageResume == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // This overload maps onto the loaded entity, so fields the model does not carry
                // keep their stored values.
                elevStageResume = model.ToEntity<elev_stage_resume>(elevStageResume);
                // Same conversion as in Create: null stays null, otherwise user-zone time becomes
                // UTC.
                elevStageResume.ResumeDateUtc = model.ResumeDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime((DateTime)model.ResumeDateUtc, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // Unlike Create, this path changes only the resume record itself and does not
                // touch the stage or stage detail.
                await _elevStageResumeService.UpdateElevStageResumeAsync(elevStageResume);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageResume"), elevStageResume.Id), elevStageResume);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageResumeUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevStageResume.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevStageResumeModelFactory.PrepareElevStageResumeModelAsync(model, elevStageResume, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageResume/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Delete is POST-only and has its own permission, separate from Edit.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageResumeDelete))
                return AccessDeniedView();

            //try to get a stage resume with the specified id
            var elevStageResume = await _elevStageResumeService.GetElevStageResumeByIdAsync(id);
            if (elevStageResume == null)
                return RedirectToAction("List");

            // Any exception from the delete, the log or the notification is reported to the user
            // instead of propagating.
            try
            {
                await _elevStageResumeService.DeleteElevStageResumeAsync(elevStageResume);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageResume"), elevStageResume.Id), elevStageResume);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageResumeDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // The entity is still held in memory, so its Id is available to reopen the edit
                // page after a failure.
                return RedirectToAction("Edit", new { id = elevStageResume.Id });
            }
        }

        #endregion Methods
    }
}
