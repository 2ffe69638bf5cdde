/*
 * Serves the admin pages for elevator cabin records (elev_gen_cabin) and the product links
 * attached to them (elev_gen_cabin_product). Every action except Index first checks the single
 * permission ManageElevatorCollectCabins. Page actions return Razor views from the plugin folder,
 * and grid actions return JSON. Create and Edit share one flow: map the posted model onto the
 * entity, rebuild InternalSize from the linked product's dimensions, persist, write an activity
 * log entry, save the localized fields, show a notification and redirect. Of the two product
 * popups, one stores a link row per selected product; the other stores nothing and only hands the
 * first selected product back to its view.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Holds no state of its own; all work goes through the injected services, so each request is
    /// handled independently.
    /// </summary>
    public class ElevGenCabinController : BaseAdminController
    {
        #region Fields        
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds every search, list and edit model this controller returns, so view shape and
        /// paging rules live there rather than here.
        /// </summary>
        private readonly IElevGenCabinModelFactory _elevGenCabinModelFactory;
        private readonly IElevGenCabinService _elevGenCabinService;
        /// <summary>
        /// Stores the cabin-to-product link rows that the popup and grid actions below create,
        /// update and delete.
        /// </summary>
        private readonly IElevGenCabinProductService _elevGenCabinProductService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;

        #endregion
        #region Ctor
        /// <summary>
        /// Filled by dependency injection; each argument is stored once in its matching readonly
        /// field.
        /// </summary>
        public ElevGenCabinController(
            IDateTimeHelper dateTimeHelper,
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevGenCabinModelFactory elevGenCabinModelFactory,
            IElevGenCabinProductService elevGenCabinProductService,
            IElevGenCabinService elevGenCabinService,
            IGenericAttributeService genericAttributeService, 
            IWorkContext workContext)

        {
            _dateTimeHelper = dateTimeHelper;
            _elevGenCabinModelFactory = elevGenCabinModelFactory;
            _elevGenCabinService = elevGenCabinService;
            _productService = productService;
            _customerActivityService=customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevGenCabinProductService = elevGenCabinProductService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }
        #endregion
        #region Utilities


        /// <summary>
        /// Writes per-language values for Name, Description and EmergencyLighting from
        /// model.Locales onto the given entity. Localized values are keyed by the entity's Id, so
        /// callers run this only after the cabin has been inserted or loaded. An empty Locales list
        /// saves nothing. For example, two locale entries lead to six SaveLocalizedValueAsync
        /// calls.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_cabin elevGenCabin, ElevGenCabinModel model)
        {
            // Each locale entry carries its own LanguageId, and all three fields are saved for
            // that one language before the next entry is handled.
            foreach (var localized in model.Locales)
            {

                await _localizedEntityService.SaveLocalizedValueAsync(elevGenCabin,
                                                                               x => x.Name,
                                                                               localized.Name,
                                                                               localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenCabin,
                                                                               x => x.Description,
                                                                               localized.Description,
                                                                               localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenCabin,
                                                                         x => x.EmergencyLighting,
                                                                         localized.EmergencyLighting,
                                                                         localized.LanguageId);
            }
        }

        #endregion
        #region Methods        
        /// <summary>
        /// Has no permission check of its own and simply forwards to List, where the check is made.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }
        /// <summary>
        /// GET for the list page. It prepares an empty search model, and the grid then loads its
        /// rows through the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //prepare model   
            var model =await _elevGenCabinModelFactory.PrepareElevGenCabinSearchModelAsync(new ElevGenCabinSearchModel());
          
            // The full plugin view path is given because plugin views are not found by the default
            // controller/action convention.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/List.cshtml", model);
        }
        /// <summary>
        /// Grid data endpoint. On a failed permission check it returns a data-tables style JSON
        /// denial rather than a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenCabinSearchModel searchModel)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return await AccessDeniedDataTablesJson();
            //prepare model
            var model =await _elevGenCabinModelFactory.PrepareElevGenCabinListModelAsync(searchModel);
            // Serializes the factory's list model, including paging data, for the grid.
            return Json(model);
        }
        /// <summary>
        /// GET for the create form. An empty model with a null entity asks the factory for a fresh
        /// form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            // The null second argument means there is no existing cabin to copy values from.
            var model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(new ElevGenCabinModel(), null);
           
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/Create.cshtml",model);
        }
        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a
        /// field named save-continue. This decides between returning to Edit or to List after the
        /// save.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenCabinModel model, bool continueEditing)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            // When validation fails, nothing is stored and the code falls through to rebuild the
            // form with the posted values.
            if (ModelState.IsValid)
            {
                // Creates a new entity from the model, so the Id stays unset until the insert
                // below.
                var elevGenCabin = model.ToEntity<elev_gen_cabin>();
                // The product is read from the ProductId the form just mapped onto the entity, so
                // the size always follows the product chosen in this request. When no product is
                // found, the size is not set from a product.
                var product = await _productService.GetProductByIdAsync(elevGenCabin.ProductId);

                // The size text lists the product's Length, Width and Height, each after an Arabic
                // label, joined by commas. For example, 2, 1.5 and 2.2 appear in that order.
                if (product != null)
                    elevGenCabin.InternalSize = $"الطول: {product.Length}, العرض:{product.Width}, الارتفاع:{product.Height}";
                // Insert comes before the activity log, the locale save and the redirect, all of
                // which use elevGenCabin.Id.
                await _elevGenCabinService.InsertElevGenCabinAsync(elevGenCabin);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenCabin",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenCabin"), elevGenCabin.Id), elevGenCabin);

                // Runs after the insert so the localized values attach to the new row's Id.
                await UpdateAttributeLocalesAsync(elevGenCabin, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenCabinCreatedSuccessfully"));

                // With save-continue, the user goes to the new record's edit page; otherwise they
                // go back to the list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevGenCabin.Id })
                    : RedirectToAction("List");
            }
            //prepare model
            model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(model, null, true);
            // Redisplays the create form with the user's input after a failed validation.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/Create.cshtml",model);
        }
        /// <summary>
        /// GET for the edit form. An unknown id sends the user back to the list instead of showing
        /// an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();
             
             
            //try to get an elevator collect  cabin with the specified id
            var elevGenCabin = await _elevGenCabinService.GetElevGenCabinByIdAsync(id);
            if (elevGenCabin == null)
                return RedirectToAction("List");
            //prepare model
            
            var model =await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(null, elevGenCabin);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/Edit.cshtml",model);
        }

        /// <summary>
        /// FormValueRequired makes this overload match only when the form holds a save or
        /// save-continue field. Other submit buttons on the page do not reach it.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenCabinModel model, bool continueEditing)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

           
            //try to get a elevator collect  cabin with the specified id
            var elevGenCabin = await _elevGenCabinService.GetElevGenCabinByIdAsync(model.Id);
            // The entity is reloaded by the posted Id. If it was deleted in the meantime, the user
            // is sent to the list and the posted data is dropped.
            if (elevGenCabin == null)
                return RedirectToAction("List");

            // When validation fails, the loaded entity is left unchanged and only used to rebuild
            // the form.
            if (ModelState.IsValid)
            {
                // Maps the posted values onto the tracked entity instead of creating a new one, so
                // the update writes to the same row.
                elevGenCabin = model.ToEntity(elevGenCabin);
                var product = await _productService.GetProductByIdAsync(elevGenCabin.ProductId);

                // Rebuilt on every save from the product currently linked, when it exists, so changing ProductId
                // on edit also replaces the stored size. Any InternalSize value posted in the form
                // is overwritten here.
                if (product != null)
                    elevGenCabin.InternalSize = $"الطول: {product.Length}, العرض:{product.Width}, الارتفاع:{product.Height}";
                // Persists the mapped fields together with the rebuilt InternalSize.
                await _elevGenCabinService.UpdateElevGenCabinAsync(elevGenCabin);
                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenCabin",
                   string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenCabin"), elevGenCabin.Id), elevGenCabin);

                // Localized values are saved after the main update, so the base row is already
                // written if a locale save throws.
                await UpdateAttributeLocalesAsync(elevGenCabin, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenCabinUpdatedSuccessfully"));

                // Uses the same save-continue choice as Create, but the redirect target id is the
                // existing record's.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevGenCabin.Id })
                    : RedirectToAction("List");
            }
            //prepare model
            model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(model, elevGenCabin, true);
            // Shows the edit form again with the posted values after a failed validation.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/Edit.cshtml",model);
        }
       
        /// <summary>
        /// POST-only delete. A missing id goes back to the list. Any exception thrown while
        /// deleting, logging or notifying is shown as an error notification, and the user is sent
        /// to this record's edit page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();
             
            //try to get a ElevGenCabin with the specified id
            var elevGenCabin = await _elevGenCabinService.GetElevGenCabinByIdAsync(id);
            // A missing record is treated as already gone, with no error shown.
            if (elevGenCabin == null)
                return RedirectToAction("List");

            try
            {
                // If this call throws, the activity log and success notice below are skipped and
                // control goes to the catch block.
                await _elevGenCabinService.DeleteElevGenCabinAsync(elevGenCabin);
                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevGenCabin",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenCabin"), elevGenCabin.Id), elevGenCabin);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenCabinDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // Shows the exception to the admin as an error notification instead of letting it
                // reach the error page.
                await _notificationService.ErrorNotificationAsync(exc);
                // The record is still in memory here, so its Id is available for the redirect even
                // after a failed delete.
                return RedirectToAction("Edit", new { id = elevGenCabin.Id });
            }
        }

        #region Cabin Products
        /// <summary>
        /// Opens the popup for linking products to a cabin. The search model is prepared empty, and
        /// rows load through ProductAddPopupList.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevGenCabinId)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenCabinModelFactory.PrepareAddProductToElevGenCabinSearchModelAsync(new AddProductToElevGenCabinSearchModel());

            // The popup view and its POST handler below share this path.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/ProductAddPopup.cshtml", model);
        }
        /// <summary>
        /// Opens the lookup popup that picks one product for the cabin form, using the same search
        /// model as the add popup.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenCabinModelFactory.PrepareAddProductToElevGenCabinSearchModelAsync(new AddProductToElevGenCabinSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/ProductLookupAddPopup.cshtml", model);
        }

        /// <summary>
        /// Saves nothing. It only passes the first product from the returned list back to the view
        /// through ViewBag. With more than one selection, the rest are ignored. With none,
        /// ProductId and ProductName stay unset.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductToElevGenCabinModel model)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //get selected products
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // Guards the [0] index below; without it an empty selection would throw.
            if (selectedProducts.Any())
            {
                ViewBag.ProductId = selectedProducts[0].Id;
                ViewBag.ProductName = selectedProducts[0].Name;
            }
          
            // Tells the popup view to act on the selection once the response loads.
            ViewBag.RefreshPage = true;
            // A fresh search model is returned because the popup is expected to act on RefreshPage
            // rather than show results again.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/ProductLookupAddPopup.cshtml", new AddProductToElevGenCabinSearchModel());
        }
        /// <summary>
        /// Grid data for both popups. A failed permission check answers with the data-tables JSON
        /// denial.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevGenCabinSearchModel searchModel)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return await AccessDeniedDataTablesJson();

            //get products
            var model = await _elevGenCabinModelFactory.PrepareAddProductToElevGenCabinListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Creates one link row for each selected product, pairing it with model.ElevGenCabinId.
        /// The loop does not look for existing links, so choosing a product that is already linked
        /// adds another row.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevGenCabinModel model)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //get selected products
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // An empty selection inserts nothing, but the response still sets RefreshPage.
            if (selectedProducts.Any())
            {
                foreach (var product in selectedProducts)
                {
                    // Each link is inserted on its own, so an exception partway through keeps the
                    // rows already inserted.
                    await _elevGenCabinProductService.InsertElevGenCabinProductAsync(new elev_gen_cabin_product
                    {
                        ProductId = product.Id,
                        ElevGenCabinId = model.ElevGenCabinId
                    });
                }
            }

            // Signals the popup view to refresh after the inserts.
            ViewBag.RefreshPage = true;
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenCabin/ProductAddPopup.cshtml", new AddProductToElevGenCabinSearchModel());
        }

        /// <summary>
        /// Grid data for the products linked to one cabin. Unlike the page actions, an unknown
        /// cabin id throws ArgumentException instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenCabinProducts(ElevGenCabinProductSearchModel searchModel)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return await AccessDeniedDataTablesJson();

            //try to get an elevator collect cabin with the specified id
            var elevGenCabin = await _elevGenCabinService.GetElevGenCabinByIdAsync(searchModel.ElevGenCabinId)
                             ?? throw new ArgumentException("No elevGenCabin found with the specified id");

            //prepare model
            var model = await _elevGenCabinModelFactory.PrepareElevGenCabinProductListModelAsync(searchModel, elevGenCabin);
            // Returns the factory's paged list of link rows as JSON.
            return Json(model);
        }

        /// <summary>
        /// Handles an inline row edit from the cabin products grid. An unknown link id throws
        /// ArgumentException. A failed permission check returns a view here, not JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenCabinProductUpdate(ElevGenCabinProductModel model)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //try to get product with the specified id
            var elevGenCabinProduct = await _elevGenCabinProductService.GetElevGenCabinProductByIdAsync(model.Id)
                            ?? throw new ArgumentException("No Cabin Product found with the specified id");

            //fill entity from model
            elevGenCabinProduct = model.ToEntity(elevGenCabinProduct);
            // Writes the mapped row; no activity log entry is recorded for this update.
            await _elevGenCabinProductService.UpdateElevGenCabinProductAsync(elevGenCabinProduct);

            // An empty JSON reply is enough because the grid reloads its own data after the call.
            return new NullJsonResult();
        }
       /// <summary>
       /// Deletes one cabin-product link row. An unknown id throws ArgumentException.
       /// </summary>
       [HttpPost]
        public virtual async Task<IActionResult> ElevGenCabinProductDelete(int id)
        {
            //validate permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCabins))
                return AccessDeniedView();

            //try to get a ElevGenCabinProduct  with the specified id
            var elevGenCabinProduct = await _elevGenCabinProductService.GetElevGenCabinProductByIdAsync(id)
                                 ?? throw new ArgumentException("No elev Changed Parts Assay Detail found with the specified id");

            // The activity log that follows reads elevGenCabinProduct.Id from the in-memory
            // object, so it still has a value after the row is deleted.
            await _elevGenCabinProductService.DeleteElevGenCabinProductAsync(elevGenCabinProduct);
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenCabinProduct",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenCabinProduct"), elevGenCabinProduct.Id), elevGenCabinProduct);

            // An empty JSON reply lets the grid reload after the delete.
            return new NullJsonResult();
        }


        #endregion

        #endregion
    }
}
