/*
 * Admin MVC controller for stop type records and the products mapped to them. Every action first
 * checks the ManageStopsListCreateDelete permission: the three grid-data actions (List POST,
 * ProductList, ProductAddPopupList) answer a refusal with DataTables-shaped JSON, and the others
 * return the access-denied view. Record actions get their view models from
 * IElevStopTypeModelFactory and persist through IElevStopTypeService. After a create or edit, the
 * controller writes an activity log entry, saves the localized Name and FullDescription, and shows
 * a notification before redirecting. Product mapping actions feed the mapping grid, update or
 * delete one mapping by id, and add products chosen in a popup while skipping products already
 * mapped to the parent.
 */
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
    public class ElevStopTypeController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IElevStopTypeModelFactory _elevStopTypeModelFactory;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly Nop.Services.Common.IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Used only by the popup save action, to load the chosen products from their posted ids.
        /// </summary>
        private readonly Nop.Services.Catalog.IProductService _productService;
        #endregion

        #region Ctor

        public ElevStopTypeController(Nop.Services.Catalog.IProductService productService,ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevStopTypeModelFactory elevStopTypeModelFactory,
            IElevStopTypeService elevStopTypeService,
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
            _elevStopTypeModelFactory = elevStopTypeModelFactory;
            _elevStopTypeService = elevStopTypeService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Runs two localized-value saves for each entry in model.Locales, Name and
        /// FullDescription, each tied to that entry's LanguageId. With an empty Locales collection
        /// nothing is written. Both callers run it after the insert or update, so the entity
        /// already carries its Id when the values are stored against it.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(Domain.elev_stop_type elevStopType, ElevStopTypeModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStopType,
                                                               x => x.Name,
                                                               localized.Name,
                                                               localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevStopType,
                                                           x => x.FullDescription,
                                                           localized.FullDescription,
                                                           localized.LanguageId);

            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the search model from a fresh instance so the factory can fill its defaults. The
        /// view is addressed by its full virtual path because it lives in the plugin folder rather
        /// than a default view location.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            var model = await _elevStopTypeModelFactory.PrepareElevStopTypeSearchModelAsync(new ElevStopTypeSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/List.cshtml", model);
        }

        /// <summary>
        /// Returns one page of grid rows as JSON. A refused permission returns DataTables-shaped
        /// JSON rather than an HTML view, so the grid gets a response it can read.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevStopTypeSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStopTypeModelFactory.PrepareElevStopTypeListModelAsync(searchModel);
            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            // Passing a null entity asks the factory for a model describing a new, unsaved stop
            // type.
            var model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(new ElevStopTypeModel(), null);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a
        /// field named "save-continue", which is the "save and continue" button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStopTypeModel model, bool continueEditing)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            // Only a valid model reaches persistence; otherwise the posted values fall through to
            // be redisplayed.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStopType = model.ToEntity<Domain.elev_stop_type>();
                // The insert comes before the logging and locale steps because both of them use
                // elevStopType.Id, which the entity must already carry.
                await _elevStopTypeService.InsertElevStopTypeAsync(elevStopType);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStopType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStopType"), elevStopType.Id), elevStopType);

                //locales
                await UpdateAttributeLocalesAsync(elevStopType, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStopTypeCreatedSuccessfully"));

                // Example: with continueEditing true and a new Id of 7, the browser goes to Edit
                // with id 7; with false it goes back to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStopType.Id }) : RedirectToAction("List");
            }

            //if we got this far, something failed, redisplay form
            model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(model, null, true);
            // Returns the view rather than redirecting, so ModelState errors and the user's input
            // stay on the form.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id redirects to the list instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id,bool showtour = false)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            //try to get a stop type with the specified id
            var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(id);

            if (elevStopType == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(null, elevStopType);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action match only when the form posts a "save" or
        /// "save-continue" button, so other submit buttons on the Edit page are not routed here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStopTypeModel model, bool continueEditing)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            //try to get a stop type with the specified id
            var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(model.Id);
            // The record is looked up before validation, so a stale or unknown id redirects to the
            // list even when the posted model is also invalid.
            if (elevStopType == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity rather than creating a new one, so
                // the update targets the existing record and keeps its Id.
                elevStopType = model.ToEntity(elevStopType);
                await _elevStopTypeService.UpdateElevStopTypeAsync(elevStopType);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStopType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStopType"), elevStopType.Id), elevStopType);

                //locales
                await UpdateAttributeLocalesAsync(elevStopType, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStopTypeUpdatedSuccessfully"));

                // Same redirect choice as Create: continueEditing returns to this record's Edit
                // page, and otherwise the browser goes to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStopType.Id }) : RedirectToAction("List");
            }
                        
            //prepare model
            model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(model, elevStopType, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/Edit.cshtml", model);
        }

        /// <summary>
        /// Accepts only POST. An unknown id redirects to the list without any notification.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();



            //try to get a stop type with the specified id
            var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(id);
            if (elevStopType == null)
                return RedirectToAction("List");

            // The delete, the activity log and the success notice share one try block, so an
            // exception from any of them takes the catch path.
            try
            {
                await _elevStopTypeService.DeleteElevStopTypeAsync(elevStopType);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStopType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStopType"), elevStopType.Id), elevStopType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStopTypeDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception ex)
            {
                // Shows the exception to the user as an error notification, then sends them back
                // to the Edit page of the same id.
                await _notificationService.ErrorNotificationAsync(ex, true);
                return RedirectToAction("Edit", new { id = elevStopType.Id });
            }
        }

        /// <summary>
        /// Serves the grid of products mapped to one stop type.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductList(ElevStopTypeProductSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return await AccessDeniedDataTablesJson();

            var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(searchModel.ElevStopTypeId);
            // Unlike the page actions, an unknown stop type id throws ArgumentException instead of
            // redirecting, so the grid request fails rather than getting an empty list.
            if (elevStopType == null)
                throw new ArgumentException("No elevStopType found with the specified id");

            //prepare model
            var model = await _elevStopTypeModelFactory.PrepareElevStopTypeProductListModelAsync(searchModel, elevStopType);

            return Json(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductUpdate(ElevStopTypeProductModel model)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            // Looks up the mapping row by its own Id, not by the stop type id; if it is missing,
            // the null-coalescing throw stops the action before any mapping or save.
            var elevProductStopType = await _elevStopTypeService.GetProductElevStopTypeByIdAsync(model.Id)
                ?? throw new ArgumentException("No product elevStopType mapping found with the specified id");

            // Copies the edited grid fields onto the loaded mapping entity, which is then saved.
            elevProductStopType = model.ToEntity(elevProductStopType);
            await _elevStopTypeService.UpdateProductElevStopTypeAsync(elevProductStopType);

            // NullJsonResult sends back an empty JSON response, which is all the grid's inline
            // edit needs to finish.
            return new NullJsonResult();
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductDelete(int id)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            // Same lookup-or-throw pattern as ProductUpdate, by the mapping row's Id.
            var productCategory = await _elevStopTypeService.GetProductElevStopTypeByIdAsync(id)
                ?? throw new ArgumentException("No product elevStopType mapping found with the specified id");

            await _elevStopTypeService.DeleteProductElevStopTypeAsync(productCategory);

            return new NullJsonResult();
        }

        /// <summary>
        /// Opens the product picker with an empty search model prepared by the factory.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevStopTypeId)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            // The elevStopTypeId argument is not used here; this action only prepares the product
            // search model for the picker.
            var model = await _elevStopTypeModelFactory.PrepareAddProductToElevStopTypeSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/ProductAddPopup.cshtml", model);
        }

        /// <summary>
        /// Returns the candidate products for the picker grid as JSON, filtered by the posted
        /// search model.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStopTypeModelFactory.PrepareAddProductToElevStopTypeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// FormValueRequired("save") limits this overload to posts from the picker's save button;
        /// plain GETs go to the overload above.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(Services.SupportRequestsPermissionProvider.ManageStopsListCreateDelete))
                return AccessDeniedView();

            // Loads the products for the posted ids. If none are found, nothing is inserted, but
            // the popup still returns with the refresh flag set.
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (selectedProducts.Any())
            {
                // Loads every existing mapping of the parent once, as page 0 with size
                // int.MaxValue, so each selected product can be checked against this list without
                // another query.
                var existingProductelevStopTypes = await _elevStopTypeService.GetProductElevStopTypesByElevStopTypeIdAsync(model.ParentId,0, int.MaxValue);
                foreach (var product in selectedProducts)
                {
                    // Example: products 3 and 5 are selected and 5 is already mapped to ParentId.
                    // Only product 3 finds no match here, so it is the only one inserted.
                    var existingElevProductStopType = _elevStopTypeService.FindProductElevStopType(existingProductelevStopTypes, product.Id, model.ParentId);
                    if (existingElevProductStopType == null)
                    {//add product to this elevStopType
                        // Each new mapping gets DisplayOrder 1, whatever the order of the mappings
                        // already there.
                        await _elevStopTypeService.InsertProductElevStopTypeAsync(
                            new Domain.elev_product_stop_type
                            {
                                ElevStopTypeId = model.ParentId,
                                ProductId = product.Id,
                                DisplayOrder = 1
                            });
                    }
                }
            }

            // Sets a RefreshPage flag in ViewBag for the popup view and answers with a fresh,
            // empty search model instead of the posted selection.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStopType/ProductAddPopup.cshtml", new AddProductSearchModel());
        }
        #endregion
    }
}
