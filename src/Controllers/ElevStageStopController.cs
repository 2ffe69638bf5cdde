/*
 * Runs the admin screens that list, create, edit and delete elevator stage stop records. Each
 * action checks a permission first and returns an access-denied result if the check fails. GET
 * actions build view models through the stop model factory and render plugin views. POST actions
 * map the posted model onto an entity, convert the entered stop date to UTC, save it through the
 * stop service, write an activity log entry, show a notification and redirect. Only creation also
 * changes data outside the stop record: it marks the linked stage detail and its parent stage as
 * not working.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Admin controller; AccessDeniedView and AccessDeniedDataTablesJson come from the
/// BaseAdminController base class.
/// </summary>
public class ElevStageStopController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    /// <summary>
    /// Builds the search, list and edit models for every GET view, and rebuilds the model when
    /// validation fails so the form can be shown again.
    /// </summary>
    private readonly IElevStageStopModelFactory _elevelevStageStopModelFactory;
    private readonly IElevStageStopService _elevStageStopService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevStageService _elevStageService;
    private readonly IElevStageDetailService _elevStageDetailService;

    #endregion

    #region Ctor

    /// <summary>
    /// Dependencies are supplied by the container and only stored; the parameter order differs from
    /// the field order, which has no effect.
    /// </summary>
    public ElevStageStopController(IElevStageService elevStageService,
        IElevStageDetailService elevStageDetailService,
        IDateTimeHelper dateTimeHelper,
        ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        IElevStageStopModelFactory elevelevStageStopModelFactory,
        IElevStageStopService elevStageStopService)
    {
        _elevStageService = elevStageService;
        _elevStageDetailService = elevStageDetailService;
        _dateTimeHelper = dateTimeHelper;
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _elevelevStageStopModelFactory = elevelevStageStopModelFactory;
        _elevStageStopService = elevStageStopService;
    }

    #endregion

    #region Methods

    #region Stage stop list / create / edit / delete

    public virtual async Task<IActionResult> List()
    {
        // The GET and POST List actions both use the same list permission.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsList))
            return AccessDeniedView();

        //prepare model
        var model = await _elevelevStageStopModelFactory.PrepareElevStageStopSearchModelAsync(new ElevStageStopSearchModel());

        // The full view path is given because the views live in the plugin folder rather than the
        // controller's default view location.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageStop/List.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> List(ElevStageStopSearchModel searchModel)
    {
        // The POST List is the grid's data request, so a failed check returns a JSON error the
        // grid can show instead of a page.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsList))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevelevStageStopModelFactory.PrepareElevStageStopListModelAsync(searchModel);

        // Returns one page of rows, built from the paging and filter values in searchModel.
        return Json(model);
    }

    public virtual async Task<IActionResult> Create()
    {
        // The GET and POST Create actions share the create permission.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsCreate))
            return AccessDeniedView();

        //prepare model
        var model = await _elevelevStageStopModelFactory.PrepareElevStageStopModelAsync(new ElevStageStopModel(), null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageStop/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was posted with the
    /// "save-continue" button.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevStageStopModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsCreate))
            return AccessDeniedView();

        // If validation fails, nothing is saved; the model is prepared again and the Create form
        // is redisplayed.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevStageStop = model.ToEntity<elev_stage_stop>();

            // The entered date is treated as local time in the current user's time zone and stored
            // as UTC. For example, 10:00 entered in a UTC+2 zone is stored as 08:00. A null date
            // stays null.
            elevStageStop.StopDateUtc = model.StopDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime(model.StopDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The insert must come first so that elevStageStop.Id is set for the log entry and the
            // redirect.
            await _elevStageStopService.InsertElevStageStopAsync(elevStageStop);

            //Set elevator statuses
            var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageStop.StageId);

            // StageId is used as the id of a stage detail, and that detail's ElevStageId locates
            // the parent stage. Neither result is null-checked, so both records must exist. By
            // this point the stop is already inserted.
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageDetail.ElevStageId);

            // Recording a stop marks both the detail and its parent stage as not working. Editing
            // or deleting a stop does not change these flags.
            elevStage.IsWorking = false;
            elevStageDetail.IsWorking = false;

            await _elevStageService.UpdateElevStageAsync(elevStage);
            await _elevStageDetailService.UpdateElevStageDetailAsync(elevStageDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevStageStop",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageStop"), elevStageStop.Id), elevStageStop);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageStopCreatedSuccessfully"));

            // Saving with "save-continue" reopens the new record in Edit; a plain save returns to
            // List.
            return continueEditing ? RedirectToAction("Edit", new { id = elevStageStop.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevelevStageStopModelFactory.PrepareElevStageStopModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageStop/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        // A missing or deleted id sends the user back to List rather than showing an error.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsEdit))
            return AccessDeniedView();

        //try to get a elevator with the specified id
        var elevStageStop = await _elevStageStopService.GetElevStageStopByIdAsync(id);
        if (elevStageStop == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevelevStageStopModelFactory.PrepareElevStageStopModelAsync(null, elevStageStop);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageStop/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired lets this action run only when the form was posted by the "save" or
    /// "save-continue" button.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevStageStopModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsEdit))
            return AccessDeniedView();

        //try to get a elevator with the specified id
        var elevStageStop = await _elevStageStopService.GetElevStageStopByIdAsync(model.Id);
        // The entity is loaded before validation so a failed post can rebuild the form from the
        // stored record.
        if (elevStageStop == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            //fill entity from model
            elevStageStop = model.ToEntity(elevStageStop);
            // Uses the same local-to-UTC conversion as Create, so edited dates are stored on the
            // same basis.
            elevStageStop.StopDateUtc = model.StopDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime(model.StopDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            await _elevStageStopService.UpdateElevStageStopAsync(elevStageStop);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevStageStop",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageStop"), elevStageStop.Id), elevStageStop);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageStopUpdatedSuccessfully"));

            return continueEditing ? RedirectToAction("Edit", new { id = elevStageStop.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevelevStageStopModelFactory.PrepareElevStageStopModelAsync(model, elevStageStop, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageStop/Edit.cshtml", model);
    }

    /// <summary>
    /// Delete is POST-only and needs its own delete permission.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageStopsDelete))
            return AccessDeniedView();

        //try to get a elevator with the specified id
        var elevStageStop = await _elevStageStopService.GetElevStageStopByIdAsync(id);
        if (elevStageStop == null)
            return RedirectToAction("List");

        // Any exception raised while deleting, logging or notifying is shown as an error
        // notification.
        try
        {
            await _elevStageStopService.DeleteElevStageStopAsync(elevStageStop);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageStop",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageStop"), elevStageStop.Id), elevStageStop);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageStopDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            await _notificationService.ErrorNotificationAsync(exc);
            // After a failure the user is returned to the record's Edit page, since the record may
            // still exist.
            return RedirectToAction("Edit", new { id = elevStageStop.Id });
        }
    }

    #endregion

    #endregion
}
