/*
 * An admin MVC controller for preparation-work records (galmeren_preparationwork) and the detail
 * rows that belong to each one (galmeren_preparationwork_detail). Each write action follows the
 * same path: the posted view model is mapped to an entity, the entity is saved through its
 * service, an activity-log entry is written, per-language values are saved, and the user is
 * notified or redirected. The model factory builds every view model and grid payload, so this
 * class only checks, persists and routes. Detail rows are edited in popups and read through JSON
 * endpoints, and each detail is always looked up together with its parent record. Every action
 * except Index and the detail lookup first checks the ManageQuotesContracts permission.
 */
using ElevReports;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using OfficeOpenXml;
using System.Security.Policy;
using System.Security.Principal;
using System;
using Nop.Core.Domain.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Vendors;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Common;
using DocumentFormat.OpenXml.ExtendedProperties;
using ApplicationException = System.ApplicationException;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Inherits the nopCommerce admin base controller, which supplies the AccessDeniedView and
/// AccessDeniedDataTablesJson helpers used by the permission checks below.
/// </summary>
public class GalmeRenPreparationWorkController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    private readonly IGalmeRenPreparationWorkModelFactory _galmeRenPreparationWorkModelFactory;
    /// <summary>
    /// Two separate services are used: this one stores parent records and the detail service stores
    /// their child rows, so actions on details usually call both.
    /// </summary>
    private readonly IGalmeRenPreparationWorkService _galmeRenPreparationWorkService;
    private readonly IGalmeRenPreparationWorkDetailService _galmeRenPreparationWorkDetailService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;

    #endregion

    #region Ctor

    /// <summary>
    /// The dependencies come from the DI container and are only stored here. The assignments are
    /// not in the same order as the parameters, which has no effect.
    /// </summary>
    public GalmeRenPreparationWorkController(ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IGalmeRenPreparationWorkModelFactory galmeRenPreparationWorkModelFactory,
        IGalmeRenPreparationWorkDetailService galmeRenPreparationWorkDetailService,
        IGalmeRenPreparationWorkService galmeRenPreparationWorkService,
        IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _galmeRenPreparationWorkModelFactory = galmeRenPreparationWorkModelFactory;
        _galmeRenPreparationWorkService = galmeRenPreparationWorkService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
        _galmeRenPreparationWorkDetailService = galmeRenPreparationWorkDetailService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// For each entry in model.Locales, stores that language's Name, Body and Description against
    /// the entity, which makes three writes per language. If Locales is empty, nothing is written.
    /// The entity must already have its database Id, because the localized values are keyed on it.
    /// </summary>
    protected virtual async System.Threading.Tasks.Task UpdateAttributeLocalesAsync(
        galmeren_preparationwork galmeRenPreparationWork, GalmeRenPreparationWorkModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenPreparationWork, x => x.Name,
                localized.Name, localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenPreparationWork, x => x.Body,
                localized.Body, localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenPreparationWork, x => x.Description,
                localized.Description, localized.LanguageId);
        }
    }

    /// <summary>
    /// Works like UpdateAttributeLocalesAsync but for a detail row, and saves only the
    /// PreprationWork property for each language in model.Locales.
    /// </summary>
    protected virtual async System.Threading.Tasks.Task UpdateLocalesAsync(
        galmeren_preparationwork_detail galmeRenPreparationWorkDetail, GalmeRenPreparationWorkDetailModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenPreparationWorkDetail, x => x.PreprationWork,
                localized.PreprationWork, localized.LanguageId);
        }
    }

    #endregion

    /// <summary>
    /// The bare controller URL has no page of its own and sends the user to List.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    /// <summary>
    /// Shows only the search page shell, built from an empty search model. The grid rows are
    /// fetched separately by posting to GalmeRenPreparationWorkList.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        var model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkSearchModelAsync(new GalmeRenPreparationWorkSearchModel());
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/List.cshtml", model);
    }

    /// <summary>
    /// Serves the grid's data request. A failed permission check returns a JSON access-denied
    /// response instead of a view, because the caller is a DataTables request that expects JSON.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenPreparationWorkList(
        GalmeRenPreparationWorkSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return await AccessDeniedDataTablesJson();

        var model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkListModelAsync(searchModel);
        return Json(model);
    }

    /// <summary>
    /// Passing a new model and a null entity tells the factory to prepare a blank form rather than
    /// one filled from a stored record.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        var model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkModelAsync(new GalmeRenPreparationWorkModel(), null);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with the
    /// button named save-continue; any other submit leaves it false.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(GalmeRenPreparationWorkModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        // Nothing is stored unless model binding and validation passed; otherwise control falls
        // through to re-show the form.
        if (ModelState.IsValid)
        {
            // The AutoMapper extension builds a new entity from the posted model; its Id is only
            // filled in by the insert that follows.
            var galmeRenPreparationWork = model.ToEntity<galmeren_preparationwork>();
            await _galmeRenPreparationWorkService.InsertGalmeRenPreparationWorkAsync(galmeRenPreparationWork);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewGalmeRenPreparationWork",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenPreparationWork"),
                    galmeRenPreparationWork.Id), galmeRenPreparationWork);

            // Translations are saved only after the insert, because SaveLocalizedValueAsync keys
            // each value on the entity's Id, which is assigned by
            // InsertGalmeRenPreparationWorkAsync.
            await UpdateAttributeLocalesAsync(galmeRenPreparationWork, model);

            // The true argument keeps the notification across the redirect that follows, so it is
            // shown on the next page.
            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync(
                    "Plugins.FenriNia.Ixtetia.Admin.GalmeRenPreparationWorkCreatedSuccessfully"), true);

            // Save-continue opens the new record's Edit page using the Id assigned by the insert;
            // plain save goes back to the list.
            return continueEditing
                ? RedirectToAction("Edit", new { id = galmeRenPreparationWork.Id })
                : RedirectToAction("List");
        }

        // Validation failed: the posted model is passed back through the factory with the extra
        // true argument, and the Create view is shown again with the user's input. Nothing has
        // been saved on this path.
        model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkModelAsync(model, null, true);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/Create.cshtml", model);
    }

    /// <summary>
    /// An id that matches no record redirects to List without an error message.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWork with the specified id
        var galmeRenPreparationWork = await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(id);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        // A null model and a loaded entity tell the factory to fill the form from the stored
        // record.
        var model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkModelAsync(null,
            galmeRenPreparationWork);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired selects this overload only when the form contains a save or save-continue
    /// field, so other submit buttons on the Edit page do not reach it.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(GalmeRenPreparationWorkModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        // The record is loaded before validation runs, so a posted Id that no longer exists
        // redirects to List even when the rest of the form is invalid.
        var galmeRenPreparationWork = await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(model.Id);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        if (!ModelState.IsValid)
        {
            // On invalid input the stored entity is passed along with the posted model, so the
            // factory has both when it rebuilds the Edit view.
            model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkModelAsync(model,
                galmeRenPreparationWork, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/Edit.cshtml", model);
        }

        // Maps the posted values onto the loaded instance instead of creating a new entity, so the
        // stored Id and any properties the model does not map are kept.
        galmeRenPreparationWork = model.ToEntity(galmeRenPreparationWork);
        await _galmeRenPreparationWorkService.UpdateGalmeRenPreparationWorkAsync(galmeRenPreparationWork);

        //activity log
        await _customerActivityService.InsertActivityAsync("EditGalmeRenPreparationWork",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenPreparationWork"),
                galmeRenPreparationWork.Id), galmeRenPreparationWork);

        // Localized values are saved after the main update, using the same per-language loop as
        // Create.
        await UpdateAttributeLocalesAsync(galmeRenPreparationWork, model);

        _notificationService.SuccessNotification(await _localizationService.GetResourceAsync(
            "Plugins.FenriNia.Ixtetia.Admin.GalmeRenPreparationWorkUpdatedSuccessfully"), true);

        return continueEditing
            ? RedirectToAction("Edit", new { id = galmeRenPreparationWork.Id })
            : RedirectToAction("List");
    }

    /// <summary>
    /// Deletion runs inside try so that a failing delete leaves the user on the record's Edit page
    /// with the exception shown as an error notification, instead of producing an error page.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWork with the specified id
        var galmeRenPreparationWork = await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(id);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        try
        {
            // The activity log and the success message come after this call inside the try block,
            // so they are only produced when the delete returns without throwing.
            await _galmeRenPreparationWorkService.DeleteGalmeRenPreparationWorkAsync(galmeRenPreparationWork);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGalmeRenPreparationWork",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenPreparationWork"),
                    galmeRenPreparationWork.Id), galmeRenPreparationWork);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync(
                    "Plugins.FenriNia.Ixtetia.Admin.GalmeRenPreparationWorkDeletedSuccessfully"), true);

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            await _notificationService.ErrorNotificationAsync(exc, true);
            return RedirectToAction("Edit", new { id = galmeRenPreparationWork.Id });
        }
    }
    #region GalmeRen PreparationWork detail

    /// <summary>
    /// Supplies JSON rows for the details grid on a parent's Edit page. Unlike the page actions, a
    /// missing parent throws an ArgumentException here instead of redirecting.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenPreparationWorkDetails(
        GalmeRenPreparationWorkDetailSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return await AccessDeniedDataTablesJson();

        var galmeRenPreparationWork =
            await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(searchModel
                    .GalmeRenPreparationWorkId)
            ?? throw new ArgumentException("No galmeRenPreparationWork found with the specified id");

        var model =
            await _galmeRenPreparationWorkModelFactory
                .PrepareGalmeRenPreparationWorkDetailListModelAsync(searchModel, galmeRenPreparationWork);

        return Json(model);
    }

    /// <summary>
    /// Opens the popup for adding a detail. The parent must exist, because the factory ties the new
    /// detail model to it.
    /// </summary>
    public virtual async Task<IActionResult> GalmeRenPreparationWorkDetailCreatePopup(int galmeRenPreparationWorkId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWork with the specified id
        var galmeRenPreparationWork =
            await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(galmeRenPreparationWorkId);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        var model = await _galmeRenPreparationWorkModelFactory
            .PrepareGalmeRenPreparationWorkDetailModelAsync(new GalmeRenPreparationWorkDetailModel(),
                galmeRenPreparationWork, null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/GalmeRenPreparationWorkDetailCreatePopup.cshtml", model);
    }

    /// <summary>
    /// The parent is looked up from the GalmeRenPreparationWorkId in the posted model. An unknown
    /// id redirects to List before any validation or insert takes place.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenPreparationWorkDetailCreatePopup(
        GalmeRenPreparationWorkDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWork with the specified id
        var galmeRenPreparationWork =
            await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(
                model.GalmeRenPreparationWorkId);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // The detail's GalmeRenPreparationWorkId comes from the posted model. It was checked
            // above to point to an existing template.
            var galmeRenPreparationWorkDetail = model.ToEntity<galmeren_preparationwork_detail>();

            await _galmeRenPreparationWorkDetailService.InsertGalmeRenPreparationWorkDetailAsync(
                galmeRenPreparationWorkDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewGalmeRenPreparationWorkDetail",
                string.Format(
                    await _localizationService.GetResourceAsync(
                        "ActivityLog.AddNewGalmeRenPreparationWorkDetail"),
                    galmeRenPreparationWorkDetail.Id), galmeRenPreparationWorkDetail);

            // The detail's localized PreprationWork values are saved after the insert, when the
            // row already has its Id.
            await UpdateLocalesAsync(galmeRenPreparationWorkDetail, model);

            // RefreshPage is set only on this success path, so the popup view can tell a completed
            // save apart from a validation retry, which returns the same view without the flag.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/GalmeRenPreparationWorkDetailCreatePopup.cshtml", model);
        }

        // Invalid input: the model is rebuilt against the parent with no stored detail (null) and
        // the extra true argument, then the popup is shown again.
        model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkDetailModelAsync(model,
            galmeRenPreparationWork, null, true);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/GalmeRenPreparationWorkDetailCreatePopup.cshtml", model);
    }

    /// <summary>
    /// Loads the detail and then its parent through the detail's stored GalmeRenPreparationWorkId.
    /// If either one is missing, the action redirects to List, even though it serves a popup.
    /// </summary>
    public virtual async Task<IActionResult> GalmeRenPreparationWorkDetailEditPopup(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWorkDetail with the specified id
        var galmeRenPreparationWorkDetail = await _galmeRenPreparationWorkDetailService
            .GetGalmeRenPreparationWorkDetailByIdAsync(id);
        if (galmeRenPreparationWorkDetail == null)
            return RedirectToAction("List");

        //try to get a galmeRenPreparationWork with the specified id
        var galmeRenPreparationWork =
            await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(galmeRenPreparationWorkDetail
                .GalmeRenPreparationWorkId);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        var model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkDetailModelAsync(null,
            galmeRenPreparationWork, galmeRenPreparationWorkDetail);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/GalmeRenPreparationWorkDetailEditPopup.cshtml", model);
    }

    /// <summary>
    /// The parent is found from the stored detail rather than from the posted model, so a posted
    /// parent id cannot move the detail to a different record before validation runs.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenPreparationWorkDetailEditPopup(
        GalmeRenPreparationWorkDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWorkDetail with the specified id
        var galmeRenPreparationWorkDetail = await _galmeRenPreparationWorkDetailService
            .GetGalmeRenPreparationWorkDetailByIdAsync(model.Id);
        if (galmeRenPreparationWorkDetail == null)
            return RedirectToAction("List");

        //try to get a galmeRenPreparationWork with the specified id
        var galmeRenPreparationWork =
            await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(galmeRenPreparationWorkDetail
                .GalmeRenPreparationWorkId);
        if (galmeRenPreparationWork == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Posted values are copied onto the loaded detail entity, which keeps its Id and any
            // unmapped properties.
            galmeRenPreparationWorkDetail = model.ToEntity(galmeRenPreparationWorkDetail);
            await _galmeRenPreparationWorkDetailService.UpdateGalmeRenPreparationWorkDetailAsync(
                galmeRenPreparationWorkDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditGalmeRenPreparationWorkDetail",
                string.Format(await _localizationService.GetResourceAsync(
                        "ActivityLog.EditGalmeRenPreparationWorkDetail"),
                    galmeRenPreparationWorkDetail.Id), galmeRenPreparationWorkDetail);

            await UpdateLocalesAsync(galmeRenPreparationWorkDetail, model);

            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/GalmeRenPreparationWorkDetailEditPopup.cshtml",model);
        }

        // On invalid input the factory gets the posted model, the parent and the stored detail,
        // plus the extra true argument.
        model = await _galmeRenPreparationWorkModelFactory.PrepareGalmeRenPreparationWorkDetailModelAsync(model,
            galmeRenPreparationWork, galmeRenPreparationWorkDetail, true);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPreparationWork/GalmeRenPreparationWorkDetailEditPopup.cshtml", model);
    }

    /// <summary>
    /// Called by the details grid. A missing detail throws ArgumentException, and there is no
    /// try/catch, so a failing delete also surfaces as an exception. On success it returns an empty
    /// JSON result for the grid.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> GalmeRenPreparationWorkDetailDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a galmeRenPreparationWorkDetail with the specified id
        var galmeRenPreparationWorkDetail = await _galmeRenPreparationWorkDetailService
            .GetGalmeRenPreparationWorkDetailByIdAsync(id)
                                           ?? throw new ArgumentException(
                                               "No galmeRenPreparationWorkDetail found with the specified id");

        await _galmeRenPreparationWorkDetailService.DeleteGalmeRenPreparationWorkDetailAsync(
            galmeRenPreparationWorkDetail);
        
        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteGalmeRenPreparationWorkDetail",
            string.Format(
                await _localizationService.GetResourceAsync(
                    "ActivityLog.DeleteGalmeRenPreparationWorkDetail"),
                galmeRenPreparationWorkDetail.Id), galmeRenPreparationWorkDetail);

        return new NullJsonResult();
    }

    /// <summary>
    /// Returns id/name pairs for a dropdown of one parent's details. A null or empty id throws
    /// ArgumentNullException, and a non-numeric id makes Convert.ToInt32 throw a FormatException. A
    /// numeric id with no matching record gives an empty detail list, which the branches below then
    /// pad.
    /// </summary>
    public virtual async Task<IActionResult> GetGalmeRenPreparationWorkDetailsByGalmeRenPreparationWorkId(
        string galmeRenPreparationWorkId, bool? addSelectStateItem, bool? addAsterisk)
    {
        //permission validation is not required here

        //This action method gets called via an ajax request
        if (string.IsNullOrEmpty(galmeRenPreparationWorkId))
            throw new ArgumentNullException(nameof(galmeRenPreparationWorkId));

        var galmeRenPreparationWork =
            await _galmeRenPreparationWorkService.GetGalmeRenPreparationWorkByIdAsync(
                Convert.ToInt32(galmeRenPreparationWorkId));
        var galmeRenPreparationWorkDetails = galmeRenPreparationWork != null
            ? (await _galmeRenPreparationWorkDetailService.GetGalmeRenPreparationWorkDetailsByGalmeRenPreparationWorkIdAsync(galmeRenPreparationWork.Id))
            .ToList()
            : new List<galmeren_preparationwork_detail>();
        // Projects each detail to an anonymous { id, name } pair, using PreprationWork as the
        // display name.
        var result = (from s in galmeRenPreparationWorkDetails
            select new { id = s.Id, name = s.PreprationWork }).ToList();

        // When addAsterisk is true, a "*" entry with id 0 is put first and the other flags are
        // ignored. For example, a parent with two details returns [*, d1, d2].
        if (addAsterisk.HasValue && addAsterisk.Value)
        {
            //asterisk
            result.Insert(0, new { id = 0, name = "*" });
        }
        else
        {
            // With no parent found, exactly one placeholder with id 0 is added: the SelectState
            // text if addSelectStateItem is true, otherwise the Other text. The result is then
            // that single item.
            if (galmeRenPreparationWork == null)
            {
                //galmeRenPreparationWork parameter is not provided
                if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                    result.Insert(0,
                        new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                else
                    result.Insert(0,
                        new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
            }
            else
            {
                //some galmeRenPreparationWork is selected
                if (!result.Any())
                {
                    //galmeRenPreparationWork does not have details
                    result.Insert(0,
                        new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                }
                else
                {
                    //galmeRenPreparationWork has some details
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                        result.Insert(0, new
                        {
                            id = 0,
                            name = await _localizationService.GetResourceAsync("Admin.Address.SelectState")
                        });
                }
            }
        }

        // The list is serialized as a JSON array of {id, name} objects. Every placeholder uses id
        // 0, so callers can tell it apart from real detail Ids.
        return Json(result);
    }

    #endregion
}
