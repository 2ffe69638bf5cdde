/*
 * An admin MVC controller for a nopCommerce plugin that lists, creates, edits and deletes
 * elev_gen_emergency_security records and links catalog products to them. Every action except
 * Index first checks the ManageElevatorCollectEmergencyAndSecurity permission. On failure, page
 * and form actions return AccessDeniedView and grid data endpoints return
 * AccessDeniedDataTablesJson. View models are built by the injected model factory, and entities
 * are read and written through the record and record-product services. After a successful create,
 * edit or delete, an activity log entry is written and a localized success notification is queued.
 * Create and Edit save the per-language field values only after the entity has been stored, so it
 * already has its Id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Media;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Represents Elev Gen Emergency Security Controller
    /// </summary>
    public class ElevGenEmergencySecurityController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Services supplied by dependency injection through the constructor; each is assigned once
        /// there and held for the controller's lifetime.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IElevGenEmergencySecurityModelFactory _elevGenEmergencySecurityModelFactory;
        private readonly IElevGenEmergencySecurityService _elevGenEmergencySecurityService;
        private readonly IElevGenEmergencySecurityProductService _elevGenEmergencySecurityProductService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;
        #endregion

        #region Ctor

        /// <summary>
        /// Stores each injected service in its matching readonly field; the parameter order differs
        /// from the field order, but every field is assigned by name.
        /// </summary>
        public ElevGenEmergencySecurityController(IDateTimeHelper dateTimeHelper, IProductService productService,ICustomerActivityService customerActivityService, ILocalizationService localizationService, ILocalizedEntityService localizedEntityService, INotificationService notificationService, IPermissionService permissionService, ISettingService settingService, IElevGenEmergencySecurityModelFactory elevGenEmergencySecurityModelFactory, IElevGenEmergencySecurityProductService elevGenEmergencySecurityProductService, IElevGenEmergencySecurityService elevGenEmergencySecurityService, IGenericAttributeService genericAttributeService, IWorkContext workContext)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevGenEmergencySecurityModelFactory = elevGenEmergencySecurityModelFactory;
            _elevGenEmergencySecurityService = elevGenEmergencySecurityService;
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevGenEmergencySecurityProductService = elevGenEmergencySecurityProductService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }
        #endregion

        #region Utilities
        
        /// <summary>
        /// Updates the locales
        /// </summary>
        /// <param name="elevGenEmergencySecurity">Elev Gen Emergency Security entity</param>
        /// <param name="model">Elev Gen Emergency Security model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_emergency_security elevGenEmergencySecurity, ElevGenEmergencySecurityModel model)
        {
            // For each language entry in the model, four values are saved, keyed by the entity, a
            // property selector and the LanguageId. For example, two locale entries lead to eight
            // SaveLocalizedValueAsync calls. An empty Locales collection saves nothing and leaves
            // existing localized values untouched.
            foreach (var localized in model.Locales)
            {
                // The x => x.Name selector tells the localized entity service which property the
                // stored value belongs to. The other three calls follow the same pattern for their
                // own properties.
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenEmergencySecurity,
                                                                       x => x.Name,
                                                                       localized.Name,
                                                                       localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevGenEmergencySecurity,
                                                                       x => x.Description,
                                                                       localized.Description,
                                                                       localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevGenEmergencySecurity,
                                                                       x => x.ElectricalConnectionsName,
                                                                       localized.ElectricalConnectionsName,
                                                                       localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevGenEmergencySecurity,
                                                                       x => x.ElectricalConnectionsNameDescription,
                                                                       localized.ElectricalConnectionsNameDescription,
                                                                       localized.LanguageId);

            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Entry point for the section; it only redirects, so the permission check happens in List.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            // Every data or page action repeats this same permission check, because none of them
            // rely on another action having checked it first.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecuritySearchModelAsync(new ElevGenEmergencySecuritySearchModel());

            // Views are addressed by their full path under the plugin folder rather than by a name
            // resolved by convention.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/List.cshtml", model);
        }

        /// <summary>
        /// AJAX endpoint for the list grid. It receives paging and filter values in the search
        /// model and returns the prepared list model serialized as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenEmergencySecurityList(ElevGenEmergencySecuritySearchModel searchModel)
        {
            // A failed check here returns a JSON denial that the grid can handle, instead of an
            // HTML access-denied page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows an empty create form. The factory receives a new model, no entity, and
        /// excludeProperties false, so it fills the model with its default values.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(new ElevGenEmergencySecurityModel(), null, excludeProperties: false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the submitted form contains
        /// the button named save-continue. That choice decides where the action redirects after
        /// saving.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenEmergencySecurityModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            // When validation fails, nothing is stored and control falls through to rebuild the
            // form with the submitted values.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevGenEmergencySecurity = model.ToEntity<elev_gen_emergency_security>();

                // Inserting first gives the entity its Id. The activity log message and the
                // localized values both use that Id, so they must follow the insert.
                await _elevGenEmergencySecurityService.InsertElevGenEmergencySecurityAsync(elevGenEmergencySecurity);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenEmergencySecurity",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenEmergencySecurity"),
                elevGenEmergencySecurity.Id), elevGenEmergencySecurity);

                // Localized values are saved after the insert because they are keyed to the stored
                // entity.
                await UpdateAttributeLocalesAsync(elevGenEmergencySecurity,model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenEmergencySecurityCreatedSuccessfully"));

                // With save-continue, the user goes to the Edit page of the new record; otherwise
                // the user goes back to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevGenEmergencySecurity.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(model, null, true);

            // The model was re-prepared with excludeProperties true, so the user's entered values
            // are kept and only supporting data is refilled.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/Create.cshtml", model);
        }

        /// <summary>
        /// Shows the edit form for one record. An id that matches no record redirects to the list
        /// instead of showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //try to get a Elev Gen Emergency Security with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(id);
            // This null check covers a deleted record or a bad id in the URL.
            if (elevGenEmergencySecurity == null)
                return RedirectToAction("List");
            
            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(null, elevGenEmergencySecurity);

            // The factory receives no incoming model and the loaded entity, so it builds the model
            // from the stored values.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts that include a save or save-continue
        /// button. ParameterBasedOnFormName then tells the two buttons apart.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"),FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenEmergencySecurityModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //try to get a Elev Gen Emergency Security with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(model.Id);
            // The record is reloaded by the posted model.Id, so a post for a record that no longer
            // exists returns to the list without saving.
            if (elevGenEmergencySecurity == null)
                return RedirectToAction("List");

            // Fields are copied onto the entity only after validation passes; an invalid post
            // leaves the stored record unchanged.
            if (ModelState.IsValid)
            {
                // ToEntity with an existing entity maps the model's values onto the loaded
                // instance, so it stays the same tracked record when it is passed to the update.
                elevGenEmergencySecurity = model.ToEntity(elevGenEmergencySecurity);
                await _elevGenEmergencySecurityService.UpdateElevGenEmergencySecurityAsync(elevGenEmergencySecurity);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenEmergencySecurity",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenEmergencySecurity"),
                elevGenEmergencySecurity.Id), elevGenEmergencySecurity);

                // Localized values are updated after the main record, using the same per-language
                // loop as Create.
                await UpdateAttributeLocalesAsync(elevGenEmergencySecurity, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenEmergencySecurityUpdatedSuccessfully"));

                // Save-continue reloads the same Edit page through a redirect; a plain save
                // returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevGenEmergencySecurity.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(model, elevGenEmergencySecurity, true);

            // The Edit view is redisplayed with validation errors, and the model is re-prepared
            // from both the posted values and the stored entity.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes one record. A missing id redirects to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //try to get a Elev Gen Emergency Security with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(id);
            if (elevGenEmergencySecurity == null)
                return RedirectToAction("List");

            // The delete, the activity log entry and the notification all sit inside the try
            // block, so an exception from any of them is caught by the handler below.
            try
            {
                await _elevGenEmergencySecurityService.DeleteElevGenEmergencySecurityAsync(elevGenEmergencySecurity);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevGenEmergencySecurity",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenEmergencySecurity"),
                elevGenEmergencySecurity.Id), elevGenEmergencySecurity);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenEmergencySecurityDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception ex)
            {
                // On failure, the exception is shown as an error notification and the user is sent
                // back to the record's Edit page. The id is still available from the entity loaded
                // before the delete.
                await _notificationService.ErrorNotificationAsync(ex);
                return RedirectToAction("Edit", new { id = elevGenEmergencySecurity.Id });
            }
        }

        /// <summary>
        /// Opens the product picker popup with a new, empty search model.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevGenEmergencySecurityId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareAddProductToElevGenEmergencySecuritySearchModelAsync(new AddProductToElevGenEmergencySecuritySearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/ProductAddPopup.cshtml", model);
        }

        /// <summary>
        /// AJAX grid endpoint inside the popup. It returns the products that match the search as
        /// JSON, or the JSON denial when permission fails.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevGenEmergencySecuritySearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareAddProductToElevGenEmergencySecurityListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Handles the popup's save button, which FormValueRequired requires. It adds one product
        /// link row for each selected product that exists in the catalog.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevGenEmergencySecurityModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            // Selected ids are resolved to products first, so only ids that match a returned
            // product produce a link; for example, selecting ids 3 and 9 when only product 3
            // exists inserts one link.
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (selectedProducts.Any())
            {
                foreach (var product in selectedProducts)
                {
                    // Each link row pairs the product's Id with the parent record Id posted from
                    // the popup.
                    var elevGenEmergencySecurityProduct = new elev_gen_emergency_security_product
                    {
                        ProductId = product.Id,
                        ElevGenEmergencySecurityId = model.ElevGenEmergencySecurityId
                    };

                    await _elevGenEmergencySecurityProductService.InsertElevGenEmergencySecurityProductAsync(elevGenEmergencySecurityProduct);

                }
            }
            // ViewBag.RefreshPage is set to true and passed to the popup view together with a
            // fresh, empty search model. This happens whether or not any product was linked.
            ViewBag.RefreshPage = true;
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenEmergencySecurity/ProductAddPopup.cshtml", new AddProductToElevGenEmergencySecuritySearchModel());
        }

        /// <summary>
        /// Grid endpoint that lists the products linked to one record. An unknown parent id throws
        /// an ArgumentException instead of returning an empty or denial JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenEmergencySecurityProducts(ElevGenEmergencySecurityProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return await AccessDeniedDataTablesJson();

            //try to get a elevGenEmergencySecurity with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(searchModel.ElevGenEmergencySecurityId)
                ?? throw new ArgumentException("No elevGenEmergencySecurity found with the specified id");

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityProductListModelAsync(searchModel, elevGenEmergencySecurity);

            // The list model is built by the factory from both the search paging values and the
            // loaded parent record.
            return Json(model);
        }

        /// <summary>
        /// Removes a single product link by its own Id, not by product Id. An unknown id throws an
        /// ArgumentException.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenEmergencySecurityProductDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEmergencyAndSecurity))
                return AccessDeniedView();

            //try to get a elev Gen Emergency Security product with the specified id
            var elevGenEmergencySecurityProduct = await _elevGenEmergencySecurityProductService.GetElevGenEmergencySecurityProductByIdAsync(id)
                ?? throw new ArgumentException("No elev Changed Parts Assay Detail found with the specified id");

            // The row is deleted before the activity log entry is written, and the log still reads
            // the Id from the in-memory object.
            await _elevGenEmergencySecurityProductService.DeleteElevGenEmergencySecurityProductAsync(elevGenEmergencySecurityProduct);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenEmergencySecurityProduct",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenEmergencySecurityProduct"),
            elevGenEmergencySecurityProduct.Id), elevGenEmergencySecurityProduct);


            // NullJsonResult returns an empty JSON response to the grid's AJAX call. No
            // notification is queued here, unlike in the record-level Delete.
            return new NullJsonResult();
        }
        #endregion
    }
}
