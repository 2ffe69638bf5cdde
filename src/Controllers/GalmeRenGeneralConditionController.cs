/*
 * Admin pages for a set of general conditions and the detail clauses that belong to each one:
 * listing, creating, editing and deleting both kinds of record, plus an ajax-style lookup that
 * returns a parent's clauses as id/name pairs. Each action first checks the ManageQuotesContracts
 * permission, then loads what it needs through the two services and builds view models through the
 * model factory. On a successful write the flow is always the same: save through the service,
 * write an activity-log entry, save localized values, then notify or redirect. Parent records use
 * full pages with redirects; clauses use popup views and JSON grid calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Admin controller; the views are addressed by full plugin paths, so moving the .cshtml files
/// means editing every View call below.
/// </summary>
public class GalmeRenGeneralConditionController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    private readonly IGalmeRenGeneralConditionModelFactory _galmeRenGeneralConditionModelFactory;
    /// <summary>
    /// Both services are used: this one for parent condition records, and the detail service below
    /// for the clauses that point back to a parent through GalmeRenGeneralConditionId.
    /// </summary>
    private readonly IGalmeRenGeneralConditionService _galmeRenGeneralConditionService;
    private readonly IGalmeRenGeneralConditionDetailService _galmeRenGeneralConditionDetailService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;

    #endregion Fields

    #region Ctor

    public GalmeRenGeneralConditionController(ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IGalmeRenGeneralConditionModelFactory galmeRenGeneralConditionModelFactory,
        IGalmeRenGeneralConditionDetailService galmeRenGeneralConditionDetailService,
        IGalmeRenGeneralConditionService galmeRenGeneralConditionService,
        IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _galmeRenGeneralConditionModelFactory = galmeRenGeneralConditionModelFactory;
        _galmeRenGeneralConditionService = galmeRenGeneralConditionService;
        _galmeRenGeneralConditionDetailService = galmeRenGeneralConditionDetailService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Writes each posted locale's Name, FullDescription and Description as localized values of the
    /// given record, one language per entry in model.Locales. Callers run it only after the insert
    /// or update, so the record it receives already has its Id; an empty Locales list saves
    /// nothing.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(galmeren_generalcondition galmeRenGeneralCondition, GalmeRenGeneralConditionModel model)
    {
        // Each locale entry results in three separate saves keyed by its LanguageId, so two
        // entries for the same language would leave the later values in place.
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenGeneralCondition,
                x => x.Name,
                localized.Name,
                localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenGeneralCondition,
                x => x.FullDescription,
                localized.FullDescription,
                localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenGeneralCondition,
                x => x.Description,
                localized.Description,
                localized.LanguageId);
        }
    }

    /// <summary>
    /// Updates the localized properties of an galmeren_general_condition_detail
    /// </summary>
    /// <param name="galmeRenGeneralConditionDetail">General condition detail</param>
    /// <param name="model">Model</param>
    protected virtual async Task UpdateLocalesAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail, GalmeRenGeneralConditionDetailModel model)
    {
        // Only the GeneralCondition text of a clause is localized; any other clause field keeps
        // its single value.
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenGeneralConditionDetail,
                x => x.GeneralCondition,
                localized.GeneralCondition,
                localized.LanguageId);
        }
    }

    #endregion

    #region galmeren_generalcondition

    /// <summary>
    /// Index only forwards to List, which does the permission check.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    /// <summary>
    /// Builds an empty search model through the factory for the list page; the grid rows themselves
    /// come from GalmeRenGeneralConditionList.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionSearchModelAsync(new GalmeRenGeneralConditionSearchModel());
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/List.cshtml", model);
    }


    /// <summary>
    /// Grid data endpoint: returns the factory's list model as JSON, and on denied access returns
    /// the DataTables-style denial JSON rather than a view so the grid can handle it.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenGeneralConditionList(GalmeRenGeneralConditionSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// Passing a new model with a null entity tells the factory to prepare a blank create form.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionModelAsync(new GalmeRenGeneralConditionModel(), null);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/Create.cshtml", model);
    }

    /// <summary>
    /// continueEditing is true when the form was posted with the "save-continue" button, which
    /// decides below whether to stay on the new record or go back to the list.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(GalmeRenGeneralConditionModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            //fill entity from model
            var galmeRenGeneralCondition = model.ToEntity<galmeren_generalcondition>();
            // A DefaultRecord left null by the form is stored as true on create; a posted true or
            // false is kept as is. Edit does not apply this default.
            galmeRenGeneralCondition.DefaultRecord = galmeRenGeneralCondition.DefaultRecord ?? true;
            // Insert comes first so that the activity log text and the localized values can use
            // the new record's Id.
            await _galmeRenGeneralConditionService.InsertGalmeRenGeneralConditionAsync(galmeRenGeneralCondition);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewGalmeRenGeneralCondition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenGeneralCondition"), galmeRenGeneralCondition.Id), galmeRenGeneralCondition);
            // Localized values are saved after the log entry; a failure here would leave the
            // record saved and logged but without its translations.
            await UpdateAttributeLocalesAsync(galmeRenGeneralCondition, model);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenGeneralConditionCreatedSuccessfully"), true);

            // With "save-continue" the user lands on the new record's Edit page (e.g. new Id 12
            // gives Edit?id=12); otherwise on the list.
            return continueEditing ? RedirectToAction("Edit", new { id = galmeRenGeneralCondition.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionModelAsync(model, null, true);
        // Reached only when validation failed: the posted model is rebuilt through the factory and
        // the create form shown again with no record saved.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/Create.cshtml", model);
    }

    /// <summary>
    /// An unknown id redirects to the list instead of showing an error page.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(id);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionModelAsync(null, galmeRenGeneralCondition);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/Edit.cshtml", model);
    }

    /// <summary>
    /// This POST overload is selected only when the form carries a "save" or "save-continue" value,
    /// so other submit buttons on the edit page do not route here.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(GalmeRenGeneralConditionModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        // The record is reloaded by the posted Id; if it no longer exists the user goes back to
        // the list and nothing is saved.
        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(model.Id);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // The model is mapped onto the loaded record rather than onto a new one, so record
            // fields the model does not carry keep their stored values.
            galmeRenGeneralCondition = model.ToEntity(galmeRenGeneralCondition);
            await _galmeRenGeneralConditionService.UpdateGalmeRenGeneralConditionAsync(galmeRenGeneralCondition);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditGalmeRenGeneralCondition",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenGeneralCondition"),
                    galmeRenGeneralCondition.Id), galmeRenGeneralCondition);
            await UpdateAttributeLocalesAsync(galmeRenGeneralCondition, model);
            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenGeneralConditionUpdatedSuccessfully"), true);

            // Same redirect choice as Create: stay on this record's Edit page for "save-continue",
            // otherwise return to the list.
            return continueEditing ? RedirectToAction("Edit", new { id = galmeRenGeneralCondition.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionModelAsync(model, galmeRenGeneralCondition, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/Edit.cshtml", model);
    }

    /// <summary>
    /// Deletes a parent record; an unknown id simply redirects to the list.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(id);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        // The delete, the log entry and the notification share one try block, so an exception from
        // any of them sends the user back to the record's Edit page with an error message.
        try
        {
            await _galmeRenGeneralConditionService.DeleteGalmeRenGeneralConditionAsync(galmeRenGeneralCondition);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGalmeRenGeneralCondition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenGeneralCondition"), galmeRenGeneralCondition.Id), galmeRenGeneralCondition);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenGeneralConditionDeletedSuccessfully"), true);

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            // The exception is shown to the user as an error notification that persists across the
            // redirect.
            await _notificationService.ErrorNotificationAsync(exc, true);
            return RedirectToAction("Edit", new { id = galmeRenGeneralCondition.Id });
        }
    }

    #endregion

    #region galmeren_general_condition_detail

    /// <summary>
    /// Grid data for the clauses of one parent; the parent id comes from the search model posted by
    /// the grid.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenGeneralConditionDetails(GalmeRenGeneralConditionDetailSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return await AccessDeniedDataTablesJson();

        // Unlike the page actions, a missing parent here throws instead of redirecting, because
        // this action answers a JSON grid request.
        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(searchModel.GalmeRenGeneralConditionId)
                        ?? throw new ArgumentException("No galmeRenGeneralCondition found with the specified id");

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionDetailListModelAsync(searchModel, galmeRenGeneralCondition);

        return Json(model);
    }

    /// <summary>
    /// Opens the create-clause popup for an existing parent; the factory receives the parent and a
    /// null clause so it prepares an empty form tied to that parent.
    /// </summary>
    public virtual async Task<IActionResult> GalmeRenGeneralConditionDetailCreatePopup(int galmeRenGeneralConditionId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(galmeRenGeneralConditionId);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory
            .PrepareGalmeRenGeneralConditionDetailModelAsync(new GalmeRenGeneralConditionDetailModel(), galmeRenGeneralCondition, null);

        // The same popup view serves the first display, the redisplay after a validation error,
        // and the result after a successful save.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/GalmeRenGeneralConditionDetailCreatePopup.cshtml", model);
    }

    /// <summary>
    /// Saves a new clause from the popup; the parent named by the model must exist, otherwise the
    /// request is redirected to the list.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenGeneralConditionDetailCreatePopup(GalmeRenGeneralConditionDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        // The parent is looked up from the id posted in the model, so a form that loses this
        // hidden value lands on the list instead of creating a clause.
        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(model.GalmeRenGeneralConditionId);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            //fill entity from model
            var galmeRenGeneralConditionDetail = model.ToEntity<galmeren_general_condition_detail>();

            // The clause is attached to the term set through the GalmeRenGeneralConditionId mapped
            // from the model. The parent lookup above only guards that this id exists.
            await _galmeRenGeneralConditionDetailService.InsertGalmeRenGeneralConditionDetailAsync(galmeRenGeneralConditionDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewGalmeRenGeneralConditionDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenGeneralConditionDetail"), galmeRenGeneralConditionDetail.Id), galmeRenGeneralConditionDetail);
            // Clause localized values are saved after the insert so the new clause has its Id.
            await UpdateLocalesAsync(galmeRenGeneralConditionDetail, model);
            // After a successful save the popup view is returned with ViewBag.RefreshPage set, not
            // a redirect; the flag is the only marker the view gets that the save went through.
            ViewBag.RefreshPage = true;
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/GalmeRenGeneralConditionDetailCreatePopup.cshtml", model);
        }

        //prepare model
        model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionDetailModelAsync(model, galmeRenGeneralCondition, null, true);

        // Validation failed: the posted model is rebuilt with the parent and a null clause and the
        // create popup shown again.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/GalmeRenGeneralConditionDetailCreatePopup.cshtml", model);
    }

    /// <summary>
    /// Opens the edit popup for one clause; both the clause and its parent must exist or the
    /// request falls back to the list.
    /// </summary>
    public virtual async Task<IActionResult> GalmeRenGeneralConditionDetailEditPopup(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenGeneralCondition detail with the specified id
        var galmeRenGeneralConditionDetail = await _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailByIdAsync(id);
        if (galmeRenGeneralConditionDetail == null)
            return RedirectToAction("List");

        // The parent is found through the stored clause's own GalmeRenGeneralConditionId, not
        // through anything posted, so it always matches the saved clause.
        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(galmeRenGeneralConditionDetail.GalmeRenGeneralConditionId);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionDetailModelAsync(null, galmeRenGeneralCondition, galmeRenGeneralConditionDetail);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/GalmeRenGeneralConditionDetailEditPopup.cshtml", model);
    }

    /// <summary>
    /// Saves edits to a clause from the popup, following the same load, validate, update, log,
    /// localize order as the parent Edit.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenGeneralConditionDetailEditPopup(GalmeRenGeneralConditionDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenGeneralCondition detail with the specified id
        var galmeRenGeneralConditionDetail = await _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailByIdAsync(model.Id);
        if (galmeRenGeneralConditionDetail == null)
            return RedirectToAction("List");

        // As in the GET, the parent comes from the stored clause; a parent id in the posted model
        // does not choose it.
        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(galmeRenGeneralConditionDetail.GalmeRenGeneralConditionId);
        if (galmeRenGeneralCondition == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            //fill entity from model
            galmeRenGeneralConditionDetail = model.ToEntity(galmeRenGeneralConditionDetail);
            // The model was mapped onto the loaded clause just above, so clause fields the model
            // does not carry keep their stored values.
            await _galmeRenGeneralConditionDetailService.UpdateGalmeRenGeneralConditionDetailAsync(galmeRenGeneralConditionDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditGalmeRenGeneralConditionDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenGeneralConditionDetail"),
                galmeRenGeneralConditionDetail.Id), galmeRenGeneralConditionDetail);
            await UpdateLocalesAsync(galmeRenGeneralConditionDetail, model);
            // As in the create popup, success is signalled by returning the same view with
            // ViewBag.RefreshPage set.
            ViewBag.RefreshPage = true;
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/GalmeRenGeneralConditionDetailEditPopup.cshtml", model);
        }

        //prepare model
        model = await _galmeRenGeneralConditionModelFactory.PrepareGalmeRenGeneralConditionDetailModelAsync(model, galmeRenGeneralCondition, galmeRenGeneralConditionDetail, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenGeneralCondition/GalmeRenGeneralConditionDetailEditPopup.cshtml", model);
    }

    /// <summary>
    /// Deletes one clause for an ajax caller: a missing clause throws instead of redirecting, and
    /// there is no try block, so a failing delete surfaces as an error response.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenGeneralConditionDetailDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenGeneralCondition detail with the specified id
        var galmeRenGeneralConditionDetail = await _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailByIdAsync(id)
                                            ?? throw new ArgumentException("No galmeRenGeneralConditionDetail found with the specified id");

        // The clause object stays in memory after the delete, which is why its Id can still be
        // written to the activity log below.
        await _galmeRenGeneralConditionDetailService.DeleteGalmeRenGeneralConditionDetailAsync(galmeRenGeneralConditionDetail);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteGalmeRenGeneralConditionDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenGeneralConditionDetail"),
            galmeRenGeneralConditionDetail.Id), galmeRenGeneralConditionDetail);
        // Returns a NullJsonResult instead of a view or redirect, since the caller expects a JSON
        // response.
        return new NullJsonResult();
    }

    #endregion


    /// <summary>
    /// Returns the clauses of one parent as a JSON list of {id, name} pairs, where name is the
    /// clause's GeneralCondition text, optionally with a leading placeholder entry whose id is 0.
    /// </summary>
    public virtual async Task<IActionResult> GetGalmeRenGeneralConditionDetailsByGalmeRenGeneralConditionId(string galmeRenGeneralConditionId, bool? addSelectStateItem, bool? addAsterisk)
    {
        // A null or empty id throws; a non-numeric string makes Convert.ToInt32 below throw a
        // FormatException.
        if (string.IsNullOrEmpty(galmeRenGeneralConditionId))
            throw new ArgumentNullException(nameof(galmeRenGeneralConditionId));

        //this action method gets called via an ajax request
        var galmeRenGeneralCondition = await _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByIdAsync(Convert.ToInt32(galmeRenGeneralConditionId));
        // An unknown parent id does not throw: it yields an empty clause list, and the placeholder
        // logic below decides what entry is returned.
        var details = galmeRenGeneralCondition != null
            ? (await _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailsByGalmeRenGeneralConditionIdAsync(galmeRenGeneralCondition.Id)).ToList()
            : new List<galmeren_general_condition_detail>();

        // Projects to anonymous objects so that the placeholder entries inserted below have the
        // same shape and can share the list.
        var result = details
            .Select(s => new { id = s.Id, name = s.GeneralCondition }).ToList();

        // addAsterisk wins over every other option: e.g. a parent with two clauses gives ["*",
        // clause1, clause2], and an unknown parent gives just ["*"].
        if (addAsterisk.HasValue && addAsterisk.Value)
        {
            //asterisk
            result.Insert(0, new { id = 0, name = "*" });
        }
        else
        {
            // With no parent found the list is empty, so the result is a single id-0 entry: the
            // "Admin.Address.SelectState" text when addSelectStateItem is true, otherwise the
            // "Admin.Address.Other" text.
            if (galmeRenGeneralCondition == null)
            {
                if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                else
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
            }
            else
            {
                // A known parent with no clauses always gets the single "Admin.Address.Other"
                // entry, whatever addSelectStateItem says.
                if (!result.Any())
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                else
                {
                    // A known parent with clauses gets the "Admin.Address.SelectState" entry in
                    // front only when addSelectStateItem is true; e.g. three clauses give four
                    // entries, otherwise three.
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                }
            }
        }

        // The list is returned as JSON with no permission check in this action.
        return Json(result);
    }
}
