using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Core;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Configuration;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Admin pages for stage types and their links to products. Every action requires the
    /// ManageStageNameList permission; page actions answer a denial with the access-denied
    /// view, and grid actions answer it with grid JSON.
    /// </summary>
    public class ElevStageTypeController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IElevStageTypeModelFactory _elevStageTypeModelFactory;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly Nop.Services.Common.IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly Nop.Services.Catalog.IProductService _productService;
        #endregion

        #region Ctor

        public ElevStageTypeController(Nop.Services.Catalog.IProductService productService,ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevStageTypeModelFactory elevStageTypeModelFactory,
            IElevStageTypeService elevStageTypeService,
            Nop.Services.Common.IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevStageTypeModelFactory = elevStageTypeModelFactory;
            _elevStageTypeService = elevStageTypeService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Saves the translated Name and FullDescription for each language posted with the form.
        /// Only the languages present in model.Locales are written; an empty list leaves the stored
        /// translations unchanged.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(Domain.elev_stage_type elevStageType, ElevStageTypeModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStageType,
                                                               x => x.Name,
                                                               localized.Name,
                                                               localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevStageType,
                                                           x => x.FullDescription,
                                                           localized.FullDescription,
                                                           localized.LanguageId);

            }
        }

        #endregion

        #region Methods

        public virtual async Task<IActionResult> List()
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeSearchModelAsync(new ElevStageTypeSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevStageTypeSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeListModelAsync(searchModel);
            // Returns the rows and paging data as JSON for the grid on the list page; permission
            // failures also return grid-shaped JSON so the table can show them.
            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(new ElevStageTypeModel(), null);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/Create.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageTypeModel model, bool continueEditing)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageType = model.ToEntity<Domain.elev_stage_type>();
                await _elevStageTypeService.InsertElevStageTypeAsync(elevStageType);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageType"), elevStageType.Id), elevStageType);

                //locales
                await UpdateAttributeLocalesAsync(elevStageType, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageTypeCreatedSuccessfully"));

                // "save-continue" reopens the new record in Edit mode using the Id set by the
                // insert; plain "save" returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStageType.Id }) : RedirectToAction("List");
            }

            //if we got this far, something failed, redisplay form
            model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(model, null, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id,bool showtour = false)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            //try to get a stage type with the specified id
            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(id);

            if (elevStageType == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(null, elevStageType);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/Edit.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageTypeModel model, bool continueEditing)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            //try to get a stage type with the specified id
            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(model.Id);
            // The id comes from the posted form, so a stage type deleted meanwhile, or a tampered
            // id, sends the user back to the list instead of failing in the mapper.
            if (elevStageType == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted fields onto the already-loaded entity instead of creating a new
                // one, so the stored Id is kept and the update targets the existing row.
                elevStageType = model.ToEntity(elevStageType);
                await _elevStageTypeService.UpdateElevStageTypeAsync(elevStageType);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageType"), elevStageType.Id), elevStageType);

                //locales
                await UpdateAttributeLocalesAsync(elevStageType, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageTypeUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevStageType.Id }) : RedirectToAction("List");
            }
                        
            //prepare model
            model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(model, elevStageType, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();



            //try to get a stage type with the specified id
            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(id);
            if (elevStageType == null)
                return RedirectToAction("List");

            // A failed delete, for example because other records still refer to this stage type, is
            // caught and shown to the user instead of ending with an error page.
            try
            {
                await _elevStageTypeService.DeleteElevStageTypeAsync(elevStageType);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStageType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageType"), elevStageType.Id), elevStageType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageTypeDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception ex)
            {
                await _notificationService.ErrorNotificationAsync(ex, true);
                // On failure, goes back to the edit page of the same stage type so the error
                // message is shown next to it.
                return RedirectToAction("Edit", new { id = elevStageType.Id });
            }
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductList(ElevStageTypeProductSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return await AccessDeniedDataTablesJson();

            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(searchModel.ElevStageTypeId);
            // This is a grid data call, so an unknown id throws instead of redirecting; a redirect
            // would not be read as grid JSON.
            if (elevStageType == null)
                throw new ArgumentException("No elevStageType found with the specified id");

            //prepare model
            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeProductListModelAsync(searchModel, elevStageType);

            return Json(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductUpdate(ProductElevStageTypeModel model)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            // Only the link row between a product and a stage type is changed here; the product and
            // the stage type themselves stay as they are.
            var elevProductStageType = await _elevStageTypeService.GetProductElevStageTypeByIdAsync(model.Id)
                ?? throw new ArgumentException("No product elevStageType mapping found with the specified id");

            elevProductStageType = model.ToEntity(elevProductStageType);
            await _elevStageTypeService.UpdateProductElevStageTypeAsync(elevProductStageType);

            // The grid expects an empty JSON response on success.
            return new NullJsonResult();
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductDelete(int id)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            var productCategory = await _elevStageTypeService.GetProductElevStageTypeByIdAsync(id)
                ?? throw new ArgumentException("No product elevStageType mapping found with the specified id");

            // Deletes only the link, so the product stays in the catalog and the stage type is
            // unchanged.
            await _elevStageTypeService.DeleteProductElevStageTypeAsync(productCategory);

            return new NullJsonResult();
        }

        public virtual async Task<IActionResult> ProductAddPopup(int elevStageTypeId)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            // Starts with a fresh search model; elevStageTypeId is not put into it, so the target
            // stage type has to come back with the posted form as ParentId.
            var model = await _elevStageTypeModelFactory.PrepareAddProductToElevStageTypeSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/ProductAddPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStageTypeModelFactory.PrepareAddProductToElevStageTypeListModelAsync(searchModel);

            return Json(model);
        }

        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStageNameList))
                return AccessDeniedView();

            // An empty selection yields no products and nothing is inserted; ids that match no
            // product are dropped here rather than raising an error.
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (selectedProducts.Any())
            {
                // Loads every existing link for this stage type once (page 0, size int.MaxValue) so
                // the loop below can check for duplicates in memory instead of querying per
                // product.
                var existingProductelevStageTypes = await _elevStageTypeService.GetProductElevStageTypesByElevStageTypeIdAsync(model.ParentId,0, int.MaxValue);
                foreach (var product in selectedProducts)
                {
                    // Products already linked to this stage type are skipped, so re-adding the same
                    // product never creates a second mapping.
                    var existingElevProductStageType = _elevStageTypeService.FindProductElevStageType(existingProductelevStageTypes, product.Id, model.ParentId);
                    if (existingElevProductStageType == null)
                    {//add product to this elevStageType
                        await _elevStageTypeService.InsertProductElevStageTypeAsync(
                            new Domain.elev_product_stage_type
                            {
                                ElevStageTypeId = model.ParentId,
                                ProductId = product.Id,
                                DisplayOrder = 1
                            });
                    }
                }
            }

            // Tells the popup view to refresh the page that opened it, so the stage type's product
            // grid shows the new links.
            ViewBag.RefreshPage = true;

            // Returns an empty search model, so the popup opens again with a blank search after
            // saving.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageType/ProductAddPopup.cshtml", new AddProductSearchModel());
        }
        #endregion
    }
}
