/*
 * Serves the admin pages for elev_gen_guids_and_hook records and for the product rows linked to
 * them. Every action first checks the ManageElevatorCollectHookAndGuids permission. Page actions
 * then render a Razor view from the plugin folder, and grid actions return JSON built by the model
 * factory. Create and Edit map the posted model onto an entity, save it through the service, write
 * an activity-log entry, store localized Name and Description, show a success notice and redirect.
 * The product section inserts one elev_gen_guids_and_hook_product row per product picked in a
 * popup, and lists, updates and deletes those rows from a grid.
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
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Data;
using Nop.Services.Helpers;
using Nop.Services.Vendors;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers {
    /// <summary>
    /// Inherits the admin base controller, which supplies AccessDeniedView and
    /// AccessDeniedDataTablesJson, the two denial replies used below.
    /// </summary>
    public class ElevGenGuidsAndHookController : BaseAdminController {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;

        /// <summary>
        /// The factory builds every view and grid model. The two plugin services read and write the
        /// header records and their product rows.
        /// </summary>
        private readonly IElevGenGuidsAndHookModelFactory _elevGenGuidsAndHookModelFactory;
        private readonly IElevGenGuidsAndHookService _elevGenGuidsAndHookService;
        private readonly IElevGenGuidsAndHookProductService _elevGenGuidsAndHookProductService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected dependencies and does nothing else, so the controller holds no state
        /// of its own between requests.
        /// </summary>
        public ElevGenGuidsAndHookController(
            IDateTimeHelper dateTimeHelper,
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevGenGuidsAndHookModelFactory elevGenGuidsAndHookModelFactory,
            IElevGenGuidsAndHookProductService elevGenGuidsAndHookProductService,
            IElevGenGuidsAndHookService elevGenGuidsAndHookService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext) {
            _dateTimeHelper = dateTimeHelper;
            _elevGenGuidsAndHookModelFactory = elevGenGuidsAndHookModelFactory;
            _elevGenGuidsAndHookService = elevGenGuidsAndHookService;
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevGenGuidsAndHookProductService = elevGenGuidsAndHookProductService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves Name and Description once per language entry in the posted Locales, so an empty
        /// Locales list writes nothing. Localized values are stored against the entity's Id, so
        /// Create calls this only after the insert has given the record its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_guids_and_hook elevGenGuidsAndHook, ElevGenGuidsAndHookModel model) {
            foreach (var local in model.Locales) {
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenGuidsAndHook, x => x.Name, local.Name, local.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenGuidsAndHook, x => x.Description, local.Description, local.LanguageId);
            }
        }

        #endregion

        #region Methods Nich

        /// <summary>
        /// Sends the bare controller URL to the grid page.
        /// </summary>
        public virtual IActionResult Index() {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Builds the search model from an empty instance so the factory can fill in defaults such
        /// as paging before the list view renders.
        /// </summary>
        public virtual async Task<IActionResult> List() {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookSearchModelAsync(new ElevGenGuidsAndHookSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/List.cshtml", model);
        }

        /// <summary>
        /// Serves the grid's data request. On denial it returns the DataTables-shaped JSON reply
        /// instead of an HTML page, because the caller is a script that expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookList(ElevGenGuidsAndHookSearchModel searchModel) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return await AccessDeniedDataTablesJson();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Asks the factory for a blank form, with no entity and the flag set to false. The
        /// invalid-POST path further down passes true instead.
        /// </summary>
        public virtual async Task<IActionResult> Create() {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(new ElevGenGuidsAndHookModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true only when the submitting button is named save-continue. That
        /// choice decides the redirect at the end.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenGuidsAndHookModel model, bool continueEditing) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            // When validation fails, nothing is saved and control drops to the redisplay below.
            if (ModelState.IsValid) {
                var elevGenGuidsAndHook = model.ToEntity<elev_gen_guids_and_hook>();

                await _elevGenGuidsAndHookService.InsertElevGenGuidsAndHookAsync(elevGenGuidsAndHook);

                // The log entry is written after the insert, so the resource's format placeholder
                // receives the new Id. For example, a record saved as Id 12 is logged with 12 and
                // not with 0.
                await _customerActivityService.InsertActivityAsync("AddNewElevGenGuidsAndHook",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenGuidsAndHook"), elevGenGuidsAndHook.Id), elevGenGuidsAndHook);

                await UpdateAttributeLocalesAsync(elevGenGuidsAndHook, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenGuidsAndHookCreatedSuccessfully"));

                // After save-continue, the user stays on the Edit page of the record just created.
                // Otherwise they return to the grid.
                return continueEditing ? RedirectToAction("Edit", new { id = elevGenGuidsAndHook.Id }) : RedirectToAction("List");
            }

            // Rebuilds the posted model so the view can show the validation errors along with the
            // values the user entered.
            model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(model, null, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the record by id. If the id is unknown, the user is sent back to the grid instead
        /// of being shown an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            var elevGenGuidsAndHook = await _elevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(id);
            if (elevGenGuidsAndHook == null)
                return RedirectToAction("List");

            // The model argument is null and the entity is given, so the factory fills the form
            // from the stored record.
            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(null, elevGenGuidsAndHook, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this overload match only when the form was submitted by a button
        /// named save or save-continue. Other buttons on the same form therefore do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenGuidsAndHookModel model, bool continueEditing) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            // The stored record is loaded before validation, so an unknown Id redirects to the
            // grid even when the posted model is invalid.
            var elevGenGuidsAndHook = await _elevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(model.Id);
            if (elevGenGuidsAndHook == null)
                return RedirectToAction("List");

            if (ModelState.IsValid) {
                // Maps the posted values onto the loaded entity instead of creating a new one, so
                // the update keeps the existing Id and any properties the mapping does not set.
                elevGenGuidsAndHook = model.ToEntity(elevGenGuidsAndHook);
                await _elevGenGuidsAndHookService.UpdateElevGenGuidsAndHookAsync(elevGenGuidsAndHook);

                await _customerActivityService.InsertActivityAsync("EditElevGenGuidsAndHook",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenGuidsAndHook"), elevGenGuidsAndHook.Id), elevGenGuidsAndHook);

                await UpdateAttributeLocalesAsync(elevGenGuidsAndHook, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenGuidsAndHookUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevGenGuidsAndHook.Id }) : RedirectToAction("List");
            }

            // The failure path passes the loaded entity together with the posted model, so the
            // redisplayed form still has what it needs from the stored record.
            model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(model, elevGenGuidsAndHook, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/Edit.cshtml", model);
        }


        /// <summary>
        /// Deletes, logs and notifies in that order. If any of these steps throws, the exception is
        /// shown as an error notice and the user is returned to that record's Edit page instead of
        /// the grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            var elevGenGuidsAndHook = await _elevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(id);
            if (elevGenGuidsAndHook == null)
                return RedirectToAction("List");

            try {
                await _elevGenGuidsAndHookService.DeleteElevGenGuidsAndHookAsync(elevGenGuidsAndHook);

                // The entity object is still in memory after the delete, so its Id can still be
                // written into the log message.
                await _customerActivityService.InsertActivityAsync("DeleteElevGenGuidsAndHook",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenGuidsAndHook"), elevGenGuidsAndHook.Id), elevGenGuidsAndHook);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenGuidsAndHookDeletedSuccessfully"));

                return RedirectToAction("List");
            } catch (Exception exc) {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevGenGuidsAndHook.Id });
            }
        }

        #endregion


        #region ElevGenGuidsAndHook Product

        /// <summary>
        /// Saves an inline edit from the product-row grid. An unknown Id throws ArgumentException.
        /// Otherwise the posted values are mapped onto the loaded row, the row is updated, and an
        /// empty JSON reply is returned for the grid script.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookProductUpdate(ElevGenGuidsAndHookProductModel model) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            //try to get a ElevGenGuidsAndHookProduct with the specified id
            var elevGenGuidsAndHookProduct = await _elevGenGuidsAndHookProductService.GetElevGenGuidsAndHookProductByIdAsync(model.Id)
                                             ?? throw new ArgumentException("No Changed Parts Assay Detail found with the specified id");

            elevGenGuidsAndHookProduct = model.ToEntity(elevGenGuidsAndHookProduct);

            await _elevGenGuidsAndHookProductService.UpdateElevGenGuidsAndHookProductAsync(elevGenGuidsAndHookProduct);

            return new NullJsonResult();
        }

        #endregion

        #region Product Add popup

        /// <summary>
        /// Opens the product picker with a fresh search model prepared by the factory.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevGenGuidsAndHookId) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(new AddProductToElevGenGuidsAndHookSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/ProductAddPopup.cshtml", model);
        }

        /// <summary>
        /// Feeds the picker's product grid. A denial returns JSON for the same reason as the other
        /// grid endpoints.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevGenGuidsAndHookSearchModel searchModel) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return await AccessDeniedDataTablesJson();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareAddProductToElevGenGuidsAndHookListModelAsync(searchModel);
            return Json(model);
        }

        /// <summary>
        /// Only the save button reaches this overload. The GET overload with the same name handles
        /// opening the popup.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevGenGuidsAndHookModel model) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            //get selected products
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // When no product was selected or found, nothing is inserted, but the popup still goes
            // through the same refresh reply below.
            if (selectedProducts.Any()) {
                foreach (var product in selectedProducts) {
                    // Each found product gets its own link row, which pairs the product's Id with
                    // the ElevGenGuidsAndHookId posted in the form. Selecting three products, for
                    // example, inserts three rows.
                    await _elevGenGuidsAndHookProductService.InsertElevGenGuidsAndHookProductAsync(new elev_gen_guids_and_hook_product {
                        ProductId = product.Id,
                        ElevGenGuidsAndHookId = model.ElevGenGuidsAndHookId
                    });
                }
            }

            // Sets RefreshPage for the popup view and returns the view with a new, empty search
            // model instead of the posted one.
            ViewBag.RefreshPage = true;
            var tmpar = new AddProductToElevGenGuidsAndHookSearchModel();
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenGuidsAndHook/ProductAddPopup.cshtml", tmpar);
        }

        #endregion

        #region Elev Gen. Guids and Hook Product list 

        /// <summary>
        /// Loads the parent record first, so an unknown ElevGenGuidsAndHookId throws
        /// ArgumentException before any list is built. The factory then builds the grid page of
        /// product rows for that parent.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookProducts(ElevGenGuidsAndHookProductSearchModel searchModel) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return await AccessDeniedDataTablesJson();

            var elevGenGuidsAndHook = await _elevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(searchModel.ElevGenGuidsAndHookId)
                               ?? throw new ArgumentException("No elevGenGuidsAndHook found with the specified id");

            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookProductListModelAsync(searchModel, elevGenGuidsAndHook);

            return Json(model);
        }

        /// <summary>
        /// Removes a single product row, identified by its own id and not by the parent's id. An
        /// unknown id throws ArgumentException.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookProductDelete(int id) {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectHookAndGuids))
                return AccessDeniedView();

            //try to get a elevGenGuidsAndHookProduct with the specified id
            var elevGenGuidsAndHookProduct = await _elevGenGuidsAndHookProductService.GetElevGenGuidsAndHookProductByIdAsync(id)
                               ?? throw new ArgumentException("No elev Changed Parts Assay Detail found with the specified id");

            await _elevGenGuidsAndHookProductService.DeleteElevGenGuidsAndHookProductAsync(elevGenGuidsAndHookProduct);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenGuidsAndHookProduct",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenGuidsAndHookProduct"), elevGenGuidsAndHookProduct.Id), elevGenGuidsAndHookProduct);

            // Returns an empty JSON reply so the grid script can reload its rows.
            return new NullJsonResult();
        }
        #endregion
    }
}
