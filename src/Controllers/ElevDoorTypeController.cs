/*
 * Handles the admin pages for elev_door_type records and for their links to catalog products
 * (elev_product_door_type rows). Each public action first checks the
 * ManageDoorTypesListCreateDelete permission. It then passes search and form models to
 * IElevDoorTypeModelFactory for display and to IElevDoorTypeService for storage. Create and Edit
 * posts map the model onto an entity, save it, log the activity, store per-language Name and
 * FullDescription values, and then redirect. Product links are listed, updated and removed through
 * JSON grid actions, and are added in bulk from a popup that skips products already linked to the
 * door type.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

public class ElevDoorTypeController : BaseAdminController
{
    #region Fields

    /// <summary>
    /// Services injected once per controller instance and kept read-only; the actions share them
    /// but hold no per-request state in fields.
    /// </summary>
    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    private readonly IElevDoorTypeModelFactory _elevDoorTypeModelFactory;
    private readonly IElevDoorTypeService _elevDoorTypeService;
    private readonly Nop.Services.Common.IGenericAttributeService _genericAttributeService;
    private readonly Nop.Core.IWorkContext _workContext;
    private readonly Nop.Services.Catalog.IProductService _productService;

    #endregion

    #region Ctor

    public ElevDoorTypeController(Nop.Services.Catalog.IProductService productService,ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IElevDoorTypeModelFactory elevDoorTypeModelFactory,
        IElevDoorTypeService elevDoorTypeService,
        Nop.Services.Common.IGenericAttributeService genericAttributeService,
        Nop.Core.IWorkContext workContext)
    {
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevDoorTypeModelFactory = elevDoorTypeModelFactory;
        _elevDoorTypeService = elevDoorTypeService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
        _productService = productService;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Writes each posted locale's Name and FullDescription as localized values of the entity,
    /// keyed by LanguageId; an empty Locales collection saves nothing. Callers run it only after
    /// the entity is inserted or updated.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_door_type elevDoorType, ElevDoorTypeModel model)
    {
        // Two saves per language, so a model with three locales makes six SaveLocalizedValueAsync
        // calls.
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevDoorType,
                x => x.Name,
                localized.Name,
                localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevDoorType,
                x => x.FullDescription,
                localized.FullDescription,
                localized.LanguageId);
        }
    }

    #endregion

    #region list

    public virtual async Task<IActionResult> List()
    {
        // Page actions answer a failed permission check with the access-denied view, while grid
        // data actions return AccessDeniedDataTablesJson so the table gets JSON it can handle.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        // A fresh search model is prepared here; the rows themselves are loaded by the POST List
        // overload below.
        var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeSearchModelAsync(new ElevDoorTypeSearchModel());
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/List.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> List(ElevDoorTypeSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return await AccessDeniedDataTablesJson();

        // Returns one page of door types as JSON for the admin grid, filtered and paged by the
        // posted search model.
        var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeListModelAsync(searchModel);
        return Json(model);
    }

    #endregion

    #region Create / Edit / Delete

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        // Passing a new model with no entity asks the factory for an empty form to fill in.
        var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(new ElevDoorTypeModel(), null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/Create.cshtml", model);
    }

    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevDoorTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            // The entity is inserted before the activity log and the locale save because both use
            // elevDoorType.Id, which is only assigned by the insert.
            var elevDoorType = model.ToEntity<elev_door_type>();
            await _elevDoorTypeService.InsertElevDoorTypeAsync(elevDoorType);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevDoorType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevDoorType"),
                    elevDoorType.Id), elevDoorType);

            await UpdateAttributeLocalesAsync(elevDoorType, model);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync(
                    "Plugins.FenriNia.Ixtetia.Admin.ElevDoorTypeCreatedSuccessfully"));

            // Example: a new record that gets Id 12 with "save-continue" redirects to Edit?id=12,
            // and a plain "save" returns to the list.
            return continueEditing
                ? RedirectToAction("Edit", new {id = elevDoorType.Id})
                : RedirectToAction("List");
        }

        // prepare model 
        model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(model, null, true);

        // If we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id ,bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        //try to get a elevDoorType with the specified id
        var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(id);
        // An unknown id sends the user back to the list instead of showing an empty form.
        if (elevDoorType == null)
            return RedirectToAction("List");

      

        //prepare model
        var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(null, elevDoorType, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/Edit.cshtml", model);
    }

    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevDoorTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        //try to get a elevDoorType with the specified id
        var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(model.Id);
        // The stored entity is reloaded by the posted Id; a record deleted in the meantime ends
        // the edit with a redirect to the list.
        if (elevDoorType == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Maps the posted values onto the loaded entity so the update keeps its identity.
            elevDoorType = model.ToEntity(elevDoorType);
            await _elevDoorTypeService.UpdateElevDoorTypeAsync(elevDoorType);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevDoorType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevDoorType"),
                    elevDoorType.Id), elevDoorType);
            
            
            // Localized values are written after the main update, so a failure in
            // UpdateElevDoorTypeAsync leaves them unchanged.
            await UpdateAttributeLocalesAsync(elevDoorType, model);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync(
                    "Plugins.FenriNia.Ixtetia.Admin.ElevDoorTypeUpdatedSuccessfully"));

            return continueEditing
                ? RedirectToAction("Edit", new {id = elevDoorType.Id})
                : RedirectToAction("List");
        }


        //prepare model
        model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(model, elevDoorType, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/Edit.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        //try to get a elevDoorType with the specified id
        var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(id);
        // A missing record on delete leads to the list, with no error notification.
        if (elevDoorType == null)
            return RedirectToAction("List");

        // The service call and the follow-up steps share one try block, so an exception from the
        // delete, the logging or the notification lands in the catch.
        try
        {
            await _elevDoorTypeService.DeleteElevDoorTypeAsync(elevDoorType);
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevDoorType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevDoorType"),
                    elevDoorType.Id), elevDoorType);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevDoorTypeDeletedSuccessfully"));
            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            await _notificationService.ErrorNotificationAsync(exc);
            // On failure the user returns to the edit page of the same record, with the exception
            // shown as an error notification.
            return RedirectToAction("Edit", new {id = elevDoorType.Id});
        }
    }

    #endregion

    #region Products

    [HttpPost]
    public virtual async Task<IActionResult> ProductList(ElevDoorTypeProductSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return await AccessDeniedDataTablesJson();

        // The lookup uses the door type Id carried in the grid's search model; an unknown Id
        // throws instead of returning an empty grid.
        var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(searchModel.ElevDoorTypeId) ??
                           throw new ArgumentException("No elevDoorType found with the specified id");

        //prepare model
        var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeProductListModelAsync(searchModel, elevDoorType);

        return Json(model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductUpdate(ProductElevDoorTypeModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        //try to get a product elevDoorType with the specified id
        var productelevDoorType = await _elevDoorTypeService.GetProductElevDoorTypeByIdAsync(model.Id) ??
                                  throw new ArgumentException("No product elevDoorType mapping found with the specified id");

        // Maps the posted grid row onto the stored mapping; the mapping must already exist,
        // otherwise the lookup above throws ArgumentException.
        productelevDoorType = model.ToEntity(productelevDoorType);
        await _elevDoorTypeService.UpdateProductElevDoorTypeAsync(productelevDoorType);

        // NullJsonResult gives the inline-edit grid a success reply with no payload.
        return new NullJsonResult();
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        //try to get a product elevDoorType with the specified id
        var productelevDoorType = await _elevDoorTypeService.GetProductElevDoorTypeByIdAsync(id) ??
                                  throw new ArgumentException("No product elevDoorType mapping found with the specified id");

        // Removes only the product-to-door-type mapping row picked by id.
        await _elevDoorTypeService.DeleteProductElevDoorTypeAsync(productelevDoorType);

        return new NullJsonResult();
    }

    public virtual async Task<IActionResult> ProductAddPopup(int elevDoorTypeId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        //prepare model
        var model = await _elevDoorTypeModelFactory.PrepareAddProductToElevDoorTypeSearchModelAsync(new AddProductSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/ProductAddPopup.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevDoorTypeModelFactory.PrepareAddProductToElevDoorTypeListModelAsync(searchModel);

        return Json(model);
    }

    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                .ManageDoorTypesListCreateDelete))
            return AccessDeniedView();

        // Loads the products for the ticked ids; if none match, nothing is inserted, but the popup
        // still reports a refresh.
        var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
        if (selectedProducts.Any())
        {
            // Existing mappings for the door type are read once before the loop, with 0 and
            // int.MaxValue as the last two arguments, and each product is then checked against
            // that list in memory.
            var existingProductelevDoorTypes =
                await _elevDoorTypeService.GetProductElevDoorTypesByElevDoorTypeIdAsync(model.ParentId, 0, int.MaxValue);
            foreach (var product in selectedProducts)
            {
                // Example: ParentId 4 already linked to product 5; selecting 5 and 7 inserts only
                // the 7 mapping, each new one with DisplayOrder 1.
                if (_elevDoorTypeService.FindProductElevDoorType(existingProductelevDoorTypes,  product.Id,
                        model.ParentId) == null)
                {
                    await _elevDoorTypeService.InsertProductElevDoorTypeAsync(new elev_product_door_type()
                    {
                        ElevDoorTypeId = model.ParentId,
                        ProductId = product.Id,
                        DisplayOrder = 1
                    });
                }
            }
        }

        // RefreshPage tells the popup view that the save is done, and a new empty search model
        // resets the popup form.
        ViewBag.RefreshPage = true;

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDoorType/ProductAddPopup.cshtml",
            new AddProductSearchModel());
    }

    #endregion

}
