/*
 * Admin MVC controller for elev_changed_parts_assay records and the detail rows (one product per
 * row) that hang off each record. Every action first checks a permission through
 * IPermissionService. Page actions then answer with a denied view, and grid actions with denied
 * DataTables JSON. View models come from IElevChangedPartsAssayModelFactory, writes go through the
 * assay and detail services, and successful header changes are followed by an activity-log entry
 * and a localized notification. Detail rows are added through a product-picker popup and edited or
 * deleted inline from a grid, and all of those detail actions are gated by the Create permission.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Shipping;
using Nop.Services.Stores;
using Nop.Services.Vendors;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Mvc;
using Nop.Services.Common;
namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Derives from the admin base controller, which provides the AccessDeniedView and
/// AccessDeniedDataTablesJson helpers called by every action below.
/// </summary>
public class ElevChangedPartsAssayController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    /// <summary>
    /// Builds search, list and edit models for the header grid, the detail grid and the product
    /// popup; the controller itself never assembles view models by hand.
    /// </summary>
    private readonly IElevChangedPartsAssayModelFactory _elevChangedPartsAssayModelFactory;
    private readonly IElevChangedPartsAssayService _elevChangedPartsAssayService;
    /// <summary>
    /// Handles persistence of the detail rows, kept apart from the header service at the next
    /// field.
    /// </summary>
    private readonly IElevChangedPartsAssayDetailService _elevChangedPartsAssayDetailService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;
    private readonly IManufacturerService _manufacturerService;
    private readonly IProductService _productService;
    private readonly IManufacturerModelFactory _manufacturerModelFactory;

    #endregion

    #region Ctor

    /// <summary>
    /// Each dependency is handed over by the dependency-injection container and stored as is, with
    /// no null checks.
    /// </summary>
    public ElevChangedPartsAssayController(IManufacturerModelFactory manufacturerModelFactory,
    IManufacturerService manufacturerService,
    IProductService productService,
    ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IElevChangedPartsAssayModelFactory elevChangedPartsAssayModelFactory,
        IElevChangedPartsAssayDetailService elevChangedPartsAssayDetailService,
        IElevChangedPartsAssayService elevChangedPartsAssayService,
        IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _manufacturerModelFactory = manufacturerModelFactory;
        _manufacturerService = manufacturerService;
        _productService = productService;
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevChangedPartsAssayModelFactory = elevChangedPartsAssayModelFactory;
        _elevChangedPartsAssayService = elevChangedPartsAssayService;
        _elevChangedPartsAssayDetailService = elevChangedPartsAssayDetailService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Saves one localized Title per entry in model.Locales, keyed by that entry's LanguageId; an
    /// empty Locales list saves nothing. Create calls it only after the insert, so the entity
    /// already carries the generated Id the localized values are attached to.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_changed_parts_assay elevChangedPartsAssay, ElevChangedPartsAssayModel model)
    {
        foreach (var localized in model.Locales)
            await _localizedEntityService.SaveLocalizedValueAsync(elevChangedPartsAssay,
                x => x.Title,
                localized.Title,
                localized.LanguageId);
    }

    #endregion

    #region Methods

    /// <summary>
    /// The bare controller route just sends the browser on to the grid page.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    /// <summary>
    /// Renders only the grid shell from a freshly prepared search model; the rows arrive separately
    /// when the grid posts to ElevChangedPartsAssayList.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayList))
            return AccessDeniedView();

        //prepare model
        var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssaySearchModelAsync(new ElevChangedPartsAssaySearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/List.cshtml", model);
    }

    /// <summary>
    /// Called by the grid over AJAX, so a permission failure returns DataTables-shaped JSON instead
    /// of an HTML page the grid could not display.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevChangedPartsAssayList(ElevChangedPartsAssaySearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayList))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// Passing a null entity makes the factory prepare a blank model for a new record.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return AccessDeniedView();

        //prepare model
        var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(new ElevChangedPartsAssayModel(), null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with the
    /// "save-continue" button, and leaves it false for a plain save.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevChangedPartsAssayModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return AccessDeniedView();

        // When validation fails, nothing is written; the posted model is re-prepared by the
        // factory with the third argument set to true and the Create view is shown again.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevChangedPartsAssay = model.ToEntity<elev_changed_parts_assay>();

            // The insert runs before the activity log and locales so that elevChangedPartsAssay.Id
            // holds the new key both of them need.
            await _elevChangedPartsAssayService.InsertElevChangedPartsAssayAsync(elevChangedPartsAssay);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevChangedPartsAssay",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevChangedPartsAssay"), elevChangedPartsAssay.Id), elevChangedPartsAssay);
            //locales
            await UpdateAttributeLocalesAsync(elevChangedPartsAssay, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevChangedPartsAssayCreatedSuccessfully"));

            // A plain save returns to the grid. With save-continue, a new record that received Id
            // 7 redirects to Edit with id 7.
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevChangedPartsAssay.Id });
        }

        //prepare model
        model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(model, null, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/Create.cshtml", model);
    }

    /// <summary>
    /// An unknown id is not treated as an error; the user is simply sent back to the grid.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayEdit))
            return AccessDeniedView();

        //try to get a elevChangedPartsAssay with the specified id
        var elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(id);
        // The factory is given a null model and the loaded entity, so the edit form is filled from
        // stored values.
        if (elevChangedPartsAssay == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(null, elevChangedPartsAssay);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired limits this overload to posts coming from the save or save-continue
    /// buttons, so other submit buttons on the edit page do not reach it.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevChangedPartsAssayModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayEdit))
            return AccessDeniedView();

        //try to get a elevChangedPartsAssay with the specified id
        var elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(model.Id);
        // The record is reloaded by the posted Id before validation is checked, so a vanished
        // record redirects to the grid even when the posted form is invalid.
        if (elevChangedPartsAssay == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            //fill entity from model
            elevChangedPartsAssay = model.ToEntity(elevChangedPartsAssay);

            await _elevChangedPartsAssayService.UpdateElevChangedPartsAssayAsync(elevChangedPartsAssay);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevChangedPartsAssay",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevChangedPartsAssay"), elevChangedPartsAssay.Id), elevChangedPartsAssay);
            //locales
            await UpdateAttributeLocalesAsync(elevChangedPartsAssay, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevChangedPartsAssayUpdatedSuccessfully"));

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevChangedPartsAssay.Id });
        }

        //prepare model
        model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(model, elevChangedPartsAssay, true);

        // On invalid input the factory receives both the posted model and the stored entity before
        // the Edit view is shown again.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/Edit.cshtml", model);
    }

    /// <summary>
    /// Delete returns redirects rather than JSON, so it is driven by a normal form post from the
    /// edit page.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayDelete))
            return AccessDeniedView();

        //try to get a elevChangedPartsAssay with the specified id
        var elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(id);
        if (elevChangedPartsAssay == null)
            return RedirectToAction("List");

        // The activity log and success notice sit inside the try, so they happen only when the
        // delete itself succeeds.
        try
        {
            await _elevChangedPartsAssayService.DeleteElevChangedPartsAssayAsync(elevChangedPartsAssay);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevChangedPartsAssay",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevChangedPartsAssay"), elevChangedPartsAssay.Id), elevChangedPartsAssay);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevChangedPartsAssayDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            // On failure the exception is shown as an error notification and the user goes back to
            // the edit page of the same record, which still exists.
            await _notificationService.ErrorNotificationAsync(exc);
            return RedirectToAction("Edit", new { id = elevChangedPartsAssay.Id });
        }
    }

    /// <summary>
    /// Inline edit from the detail grid. Posted values are mapped onto the stored row and saved,
    /// and an empty JSON result is returned for the grid to acknowledge.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevChangedPartsAssayDetailUpdate(ElevChangedPartsAssayDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return AccessDeniedView();

        //try to get a changed parts assay detail with the specified id
        var elevChangedPartsAssayAttributeMapping = await _elevChangedPartsAssayDetailService.GetElevChangedPartsAssayDetailByIdAsync(model.Id)
            ?? throw new ArgumentException("No Changed Parts Assay Detail found with the specified id");

        elevChangedPartsAssayAttributeMapping = model.ToEntity(elevChangedPartsAssayAttributeMapping);
        await _elevChangedPartsAssayDetailService.UpdateElevChangedPartsAssayDetailAsync(elevChangedPartsAssayAttributeMapping);

        return new NullJsonResult();
    }
    /// <summary>
    /// Opens the product-picker popup with a fresh search model prepared by the factory.
    /// </summary>
    public virtual async Task<IActionResult> ProductAddPopup(int elevChangedPartsAssayId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return AccessDeniedView();

        //prepare model
        var model = await _elevChangedPartsAssayModelFactory.PrepareAddProductToElevChangedPartsAssaySearchModelAsync(new AddProductToElevChangedPartsAssaySearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/ProductAddPopup.cshtml", model);
    }

    /// <summary>
    /// Supplies the candidate-product rows for the popup's grid; a permission failure returns
    /// DataTables JSON like the other grid endpoints.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevChangedPartsAssaySearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return await AccessDeniedDataTablesJson();

        var model = await _elevChangedPartsAssayModelFactory.PrepareAddProductToElevChangedPartsAssayListModelAsync(searchModel);

        return Json(model);
    }

    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevChangedPartsAssayModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return AccessDeniedView();

        // Only products the product service returns for the selected ids get a detail row.
        var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
        // With an empty selection the loop is skipped, but the popup is still re-rendered with the
        // refresh flag set.
        if (products.Any())
        {
            foreach (var product in products)
            {
                // Each product becomes one row with DisplayOrder 1 and zero quantity, unit price
                // and total; choosing products 3 and 5 for assay 12 inserts two such rows under
                // assay 12. A product already on the assay gets a second row, since nothing here
                // looks for an existing one.
                await _elevChangedPartsAssayDetailService.InsertElevChangedPartsAssayDetailAsync(new elev_changed_parts_assay_detail
                {
                    ProductId = product.Id,
                    DisplayOrder = 1,
                    Quantity = 0,
                    UnitPrice = 0,
                    Total = 0,
                    ElevChangedPartsAssayId = model.ElevChangedPartsAssayId,
                });
            }
        }

        // Marks the rendered popup as the result of a save, not a first open; the view is given a
        // new, empty search model.
        ViewBag.RefreshPage = true;

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssay/ProductAddPopup.cshtml", new AddProductToElevChangedPartsAssaySearchModel());
    }

    /// <summary>
    /// Feeds the detail grid on the edit page; the factory receives the parent record along with
    /// the search model to list its rows.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevChangedPartsAssayDetails(ElevChangedPartsAssayDetailSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return await AccessDeniedDataTablesJson();

        //try to get a elevChangedPartsAssay with the specified id
        var elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(searchModel.ElevChangedPartsAssayId)
            ?? throw new ArgumentException("No elevChangedPartsAssay found with the specified id");

        var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayDetailListModelAsync(searchModel, elevChangedPartsAssay);

        return Json(model);
    }
    /// <summary>
    /// Inline delete from the detail grid, answering with an empty JSON result like the update
    /// action.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevChangedPartsAssayDetailDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayCreate))
            return AccessDeniedView();

        //try to get a changed parts assay detail with the specified id
        var elevChangedPartsAssayAttributeMapping = await _elevChangedPartsAssayDetailService.GetElevChangedPartsAssayDetailByIdAsync(id)
            ?? throw new ArgumentException("No elev Changed Parts Assay Detail found with the specified id");

        // The activity-log entry is written after the delete, using the Id still held by the
        // in-memory object.
        await _elevChangedPartsAssayDetailService.DeleteElevChangedPartsAssayDetailAsync(elevChangedPartsAssayAttributeMapping);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevChangedPartsAssayDetail",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevChangedPartsAssayDetail"), elevChangedPartsAssayAttributeMapping.Id), elevChangedPartsAssayAttributeMapping);

        return new NullJsonResult();
    }
    #endregion
}
