/*
 * Serves the admin pages for elev_machine_type records. It lists them through a grid that posts
 * search criteria and receives JSON. It also creates, edits and deletes records, and offers a
 * product lookup popup. Each action first checks a permission; most use ManageQuotesContracts,
 * while the popup actions use ElevManageMaintenance. View models come from the machine type model
 * factory and persistence goes through the machine type service. After a successful write, the
 * action logs customer activity and shows a localized notification, and insert and update then
 * save the localized Name and Description.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core;
using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using System.Linq;
using System;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Admin controller. AccessDeniedView, AccessDeniedDataTablesJson and the localized resource
/// handling come from BaseAdminController and the services injected below.
/// </summary>
public class ElevMachineTypeController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    /// <summary>
    /// Builds the search, list and edit models for the views; the actions never construct view
    /// models themselves beyond passing empty instances in.
    /// </summary>
    private readonly IElevMachineTypeModelFactory _elevElevMachineTypeModelFactory;
    private readonly IElevMachineTypeService _elevMachineTypeService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    public ElevMachineTypeController(IProductService productService,
        ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IElevMachineTypeModelFactory elevElevMachineTypeModelFactory,
        IElevMachineTypeService elevMachineTypeService,
        IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _productService = productService;
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevElevMachineTypeModelFactory = elevElevMachineTypeModelFactory;
        _elevMachineTypeService = elevMachineTypeService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Writes one localized Name and one localized Description per entry in model.Locales, keyed by
    /// that entry's LanguageId. With two locale entries this makes four SaveLocalizedValueAsync
    /// calls, and an empty Locales list saves nothing. The entity must already be stored so it has
    /// an Id, which is why both callers run this after insert or update.
    /// </summary>
    protected virtual async System.Threading.Tasks.Task UpdateAttributeLocalesAsync(Domain.elev_machine_type elevMachineType, ElevMachineTypeModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevMachineType,
                                                                  x => x.Name,
                                                                  localized.Name,
                                                                  localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevMachineType,
                                                                  x => x.Description,
                                                                  localized.Description,
                                                                  localized.LanguageId);
        }
    }

    #endregion

    #region Methods

    public virtual async Task<IActionResult> List()
    {
        // The GET page is a full view, so a failed check returns the access-denied view rather
        // than JSON.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        // A new, empty search model is handed to the factory, which prepares it before the view
        // renders the grid.
        var model = await _elevElevMachineTypeModelFactory.PrepareElevMachineTypeSearchModelAsync(new ElevMachineTypeSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/List.cshtml", model);
    }

    /// <summary>
    /// Called by the grid with paging and filter values. It answers with JSON, so a failed
    /// permission check also returns a data-tables JSON denial instead of an HTML page.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> List(ElevMachineTypeSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return await AccessDeniedDataTablesJson();

        var model = await _elevElevMachineTypeModelFactory.PrepareElevMachineTypeListModelAsync(searchModel);

        return Json(model);
    }

    public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
    {
        // This popup is guarded by ElevManageMaintenance, unlike the other actions in this
        // controller.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
            return AccessDeniedView();
       
        var model = await _elevElevMachineTypeModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/ProductLookupAddPopup.cshtml", model);
    }

    /// <summary>
    /// Handles only form posts that carry a "save" value; other submits of the popup form do not
    /// reach this action.
    /// </summary>
    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
            return AccessDeniedView();

        // Only the first product returned is passed to the view through ViewBag; any further
        // selected products are ignored. With no matches, ProductId and ProductName stay unset.
        var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());

        if (products.Any())
        {
            ViewBag.ProductId = products[0].Id;
            ViewBag.ProductName = products[0].Name;
        }

        // Set whether or not a product was found. The view is rendered again with a new, empty
        // search model rather than the posted one.
        ViewBag.RefreshPage = true;
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/ProductLookupAddPopup.cshtml", new AddProductSearchModel());
    }

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //prepare model
        var model = await _elevElevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(new ElevMachineTypeModel(), null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the "save-continue" button
    /// submitted the form, and false otherwise.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevMachineTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            var elevMachineType = model.ToEntity<Domain.elev_machine_type>();

            // Inserting first gives the entity its Id, which the activity log message, the locale
            // save and the redirect all use.
            await _elevMachineTypeService.InsertElevMachineTypeAsync(elevMachineType);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevMachineType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMachineType"), elevMachineType.Id), elevMachineType);

            await UpdateAttributeLocalesAsync(elevMachineType, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachineTypeCreatedSuccessfully"));

            // Example: after "save-continue" creates a record with Id 7, this redirects to Edit
            // with id 7; a plain save goes back to List.
            return continueEditing ? RedirectToAction("Edit", new { id = elevMachineType.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevElevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a elevMachineType type with the specified id
        var elevMachineType = await _elevMachineTypeService.GetElevMachineTypeByIdAsync(id);
        // An unknown id sends the user back to the list without any error notification.
        if (elevMachineType == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevElevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(null, elevMachineType);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/Edit.cshtml", model);
    }

    /// <summary>
    /// The action runs only for the "save" or "save-continue" buttons; the second one also sets
    /// continueEditing.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevMachineTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a elevMachineType type with the specified id
        var elevMachineType = await _elevMachineTypeService.GetElevMachineTypeByIdAsync(model.Id);
        // The record is reloaded by the posted Id so the update applies to the stored entity; if
        // it was removed meanwhile, the user returns to the list.
        if (elevMachineType == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // This mapping overload copies the posted values onto the loaded entity instead of
            // creating a new one.
            elevMachineType = model.ToEntity(elevMachineType);

            await _elevMachineTypeService.UpdateElevMachineTypeAsync(elevMachineType);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevMachineType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMachineType"), elevMachineType.Id), elevMachineType);

            // Localized values are saved after the main update, using the same entity.
            await UpdateAttributeLocalesAsync(elevMachineType, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachineTypeUpdatedSuccessfully"));

            return continueEditing ? RedirectToAction("Edit", new { id = elevMachineType.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevElevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(model, elevMachineType, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineType/Edit.cshtml", model);
    }

    /// <summary>
    /// POST only, so a plain link or GET request cannot trigger deletion.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            return AccessDeniedView();

        //try to get a elevMachineType type with the specified id
        var elevMachineType = await _elevMachineTypeService.GetElevMachineTypeByIdAsync(id);
        // A missing record redirects to the list, the same as in Edit.
        if (elevMachineType == null)
            return RedirectToAction("List");

        // Failures from the delete, the activity log or the notification are caught here, so the
        // user gets an error message instead of an unhandled exception.
        try
        {
            await _elevMachineTypeService.DeleteElevMachineTypeAsync(elevMachineType);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMachineType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMachineType"), elevMachineType.Id), elevMachineType);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachineTypeDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            // The exception is shown as an admin error notification, and the user is sent back to
            // the Edit page of the same record.
            await _notificationService.ErrorNotificationAsync(exc);

            return RedirectToAction("Edit", new { id = elevMachineType.Id });
        }
    }

    #endregion
}
