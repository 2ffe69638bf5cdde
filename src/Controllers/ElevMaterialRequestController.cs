/*
 * Runs the admin screens for material requests and their product detail lines: a list grid, create
 * and edit forms, deletion, and a popup that adds catalog products as detail lines. Every action
 * except Index first checks its own permission. Page actions answer a failed check with the
 * access-denied view, while the three grid-data actions answer with DataTables-shaped JSON. Create
 * and Edit share one save path: map the posted model to the entity, convert the request date to
 * UTC, save, write an activity-log entry, store the localized titles, show a notification, then
 * redirect. The controller keeps no mutable state of its own; every read and write goes through
 * the injected services.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Registered in the admin area through BaseAdminController, so admin routing and admin filters
    /// apply to every action here.
    /// </summary>
    public class ElevMaterialRequestController : BaseAdminController
    {
        #region Fields
        /// <summary>
        /// All services are supplied once by dependency injection through the constructor and are
        /// only read afterwards.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IElevMaterialRequestModelFactory _elevMaterialRequestModelFactory;
        private readonly IElevMaterialRequestService _elevMaterialRequestService;
        private readonly IElevMaterialRequestDetailService _elevMaterialRequestDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IManufacturerService _manufacturerService;
        private readonly IProductService _productService;
        private readonly IManufacturerModelFactory _manufacturerModelFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        #endregion

        #region Ctor

        /// <summary>
        /// Stores each injected service in its matching readonly field; nothing else happens at
        /// construction.
        /// </summary>
        public ElevMaterialRequestController(
            IDateTimeHelper dateTimeHelper,
            IManufacturerModelFactory manufacturerModelFactory,
            IManufacturerService manufacturerService,
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevMaterialRequestModelFactory elevMaterialRequestModelFactory,
            IElevMaterialRequestDetailService elevMaterialRequestDetailService,
            IElevMaterialRequestService elevMaterialRequestService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _dateTimeHelper= dateTimeHelper;
            _manufacturerModelFactory = manufacturerModelFactory;
            _manufacturerService = manufacturerService;
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevMaterialRequestModelFactory = elevMaterialRequestModelFactory;
            _elevMaterialRequestService = elevMaterialRequestService;
            _elevMaterialRequestDetailService = elevMaterialRequestDetailService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion 

        #region Utilities

        /// <summary>
        /// Saves one localized Title per entry in model.Locales, keyed by that entry's LanguageId.
        /// An empty Locales collection saves nothing. Values are keyed to the entity, so both
        /// Create and Edit call this only after the entity has been inserted or updated and carries
        /// its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_material_request elevMaterialRequest, ElevMaterialRequestModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaterialRequest,
                                                                      x => x.Title,
                                                                      localized.Title,
                                                                      localized.LanguageId);

            }
        }

        #endregion

        #region Methods

        
        /// <summary>
        /// Sends the bare controller route to the grid page so both URLs show the same screen.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }
        /// <summary>
        /// Renders the grid page; rows are not built here but fetched later through
        /// ElevMaterialRequestList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestList))
                return AccessDeniedView();

            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestSearchModelAsync(new ElevMaterialRequestSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/List.cshtml", model);
        }
        /// <summary>
        /// Grid data endpoint: the posted search model carries paging and filter values, and the
        /// factory returns one page of rows as JSON. A denied check returns DataTables JSON rather
        /// than a view, so the grid itself shows the denial.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestList(ElevMaterialRequestSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestList))
                return await AccessDeniedDataTablesJson();

            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Blank create form: the factory gets a new model, no entity and false, while the
        /// failed-validation path below passes true with the posted model.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestCreate))
                return AccessDeniedView();

            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(new ElevMaterialRequestModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the submitting button is
        /// named "save-continue", and false for a plain save.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMaterialRequestModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestCreate))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                var elevMaterialRequest = model.ToEntity<elev_material_request>();

                // The posted date is read as local time and stored in UTC. Because of .Value, a
                // model with no RequestDateUtc throws InvalidOperationException here, after
                // validation has already passed.
                elevMaterialRequest.RequestDateUtc = _dateTimeHelper.ConvertToUtcTime(model.RequestDateUtc.Value, DateTimeKind.Local);
                // The creation stamp comes from the server clock, never from the posted form.
                elevMaterialRequest.CreatedOnUtc = DateTime.UtcNow;

                // Inserting first gives the entity its Id, which the activity-log message and the
                // localized values below both need.
                await _elevMaterialRequestService.InsertElevMaterialRequestAsync(elevMaterialRequest);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMaterialRequest",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaterialRequest"), elevMaterialRequest.Id), elevMaterialRequest);


                await UpdateAttributeLocalesAsync(elevMaterialRequest, model);
                
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaterialRequestCreatedSuccessfully"));


                // A plain save returns to the grid; "save-continue" opens the new request in Edit
                // using the Id from the insert.
                if (!continueEditing)
                    return RedirectToAction("List");


                return RedirectToAction("Edit", new { id = elevMaterialRequest.Id });
            }

            //prepare model
            model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(model, null, true);

            // Reached only when validation fails, so the form is shown again with the posted
            // values and the ModelState errors.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/Create.cshtml", model);
        }

        /// <summary>
        /// An id that matches no request sends the user back to the grid with no message, rather
        /// than returning an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestEdit))
                return AccessDeniedView();

            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(id);
            if (elevMaterialRequest == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(null, elevMaterialRequest, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this overload match only when the post contains a "save" or
        /// "save-continue" value, so other submit buttons on the edit page are not routed here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMaterialRequestModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestEdit))
                return AccessDeniedView();

            //try to get a elevMaterialRequest with the specified id
            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(model.Id);
            // The stored entity is loaded before validation, so a post for a deleted or unknown Id
            // goes back to the grid even if the form is invalid.
            if (elevMaterialRequest == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Mapping onto the loaded entity, not a new one, keeps stored fields that the
                // model does not carry, such as the CreatedOnUtc set in Create.
                elevMaterialRequest = model.ToEntity(elevMaterialRequest);

                // The date just mapped from the model is converted from local time to UTC the same
                // way as in Create; a null date throws here too.
                elevMaterialRequest.RequestDateUtc = _dateTimeHelper.ConvertToUtcTime(elevMaterialRequest.RequestDateUtc.Value, DateTimeKind.Local);
                await _elevMaterialRequestService.UpdateElevMaterialRequestAsync(elevMaterialRequest);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaterialRequest",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaterialRequest"), elevMaterialRequest.Id), elevMaterialRequest);
                
                
                // Titles are saved after the update, so a failure here leaves the main record
                // already changed.
                await UpdateAttributeLocalesAsync(elevMaterialRequest, model);

                //notification
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaterialRequestUpdatedSuccessfully"));

                // Same redirect choice as Create: the grid for a plain save, this request's Edit
                // page for "save-continue".
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevMaterialRequest.Id });
            }

            //prepare model
            model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(model, elevMaterialRequest, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/Edit.cshtml", model);
        }


        /// <summary>
        /// Unlike the other missing-record paths, a failure while deleting is caught: the exception
        /// becomes an error notification and the user is sent back to that request's Edit page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestDelete))
                return AccessDeniedView();

            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(id);
            if (elevMaterialRequest == null)
                return RedirectToAction("List");

            try
            {
                // Logging and the success message run only after this call returns, so a failed
                // delete leaves no "deleted" log entry.
                await _elevMaterialRequestService.DeleteElevMaterialRequestAsync(elevMaterialRequest);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevMaterialRequest",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaterialRequest"), elevMaterialRequest.Id), elevMaterialRequest);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaterialRequestDeletedSuccessfully"));


                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // The in-memory entity still holds its Id after a failed delete, so it can be used
                // for the redirect.
                return RedirectToAction("Edit", new { id = elevMaterialRequest.Id });
            }
        }

        #region Elev Material Request Details

        /// <param name="model">Elev Material Request detail model</param>
        /// <returns>Empty JSON result</returns>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestDetailUpdate(ElevMaterialRequestDetailModel model)
        {
            // Inline grid edit of one detail line. It returns an empty JSON result on success,
            // which the grid treats as done.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestEditProduct))
                return AccessDeniedView();

            // An unknown detail Id throws ArgumentException rather than returning a JSON error, so
            // the grid request fails with an exception.
            var elevMaterialRequestDetail = await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailByIdAsync(model.Id)
                ?? throw new ArgumentException("No Dismissal Notice Detail found with the specified id");

          

            // Posted values are copied onto the loaded line, so fields that are not in the grid
            // row keep their stored values.
            elevMaterialRequestDetail = model.ToEntity(elevMaterialRequestDetail);
            await _elevMaterialRequestDetailService.UpdateElevMaterialRequestDetailAsync(elevMaterialRequestDetail);


            return new NullJsonResult();
        }
        #endregion

        /// <summary>
        /// Opens the product picker popup with an empty search model; the rows come from
        /// ProductAddPopupList.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevMaterialRequestId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestAddProduct))
                return AccessDeniedView();

            var model = await _elevMaterialRequestModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/ProductAddPopup.cshtml", model);
        }


        /// <summary>
        /// Supplies the popup's product grid, with the same DataTables-style denial as the other
        /// grid endpoints.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestAddProduct))
                return await AccessDeniedDataTablesJson();

            var model = await _elevMaterialRequestModelFactory.PrepareAddProductListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// FormValueRequired("save") limits this overload to the popup's save button; other posts
        /// from the popup fall to the other actions.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestAddProduct))
                return AccessDeniedView();

            // Only Ids that resolve to existing products produce lines; if nothing is selected or
            // nothing resolves, no line is inserted, but the popup is still marked for refresh.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (products.Any())
            {
                foreach (var product in products)
                {
                    // Each chosen product becomes a new line with zero quantity, price, total and
                    // display order, linked to the request through model.ParentId. Nothing checks
                    // for lines already present, so picking a product twice gives two lines.
                    await _elevMaterialRequestDetailService.InsertElevMaterialRequestDetailAsync(new elev_material_request_detail
                    {
                        ProductId = product.Id,
                        DisplayOrder = 0,
                        Quantity = 0,
                        UnitPrice = 0,
                        Total = 0,
                        ElevMaterialRequestId = model.ParentId
                    });
                }
            }

            // Sets ViewBag.RefreshPage so the popup view rendered below can tell that a save has
            // just finished.
            ViewBag.RefreshPage = true;

            // The popup is rendered again with an empty search model, not with the submitted
            // selection.
            var addModel = new AddProductSearchModel();
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaterialRequest/ProductAddPopup.cshtml", addModel);
        }


        /// <summary>
        /// Detail-line grid for one request. It is gated by the add-product permission rather than
        /// a separate view permission.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestDetails(ElevMaterialRequestDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestAddProduct))
                return await AccessDeniedDataTablesJson();

            // A request Id that matches nothing throws ArgumentException instead of returning an
            // empty grid.
            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(searchModel.ElevMaterialRequestId) ?? throw new ArgumentException("No elevMaterialRequest found with the specified id");

            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestDetailListModelAsync(searchModel, elevMaterialRequest);

            return Json(model);
        }


        /// <summary>
        /// Deletes one detail line; an unknown Id throws ArgumentException, as in the update
        /// action.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceMaterialRequestDeleteProduct))
                return AccessDeniedView();

            var elevMaterialRequestDetail = await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailByIdAsync(id) ??
                throw new ArgumentException("No elev Dismissal Notice Detail found with the specified id");

            // The activity log below runs after the delete and reads the Id from the in-memory
            // object, which still holds it.
            await _elevMaterialRequestDetailService.DeleteElevMaterialRequestDetailAsync(elevMaterialRequestDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMaterialRequestDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaterialRequestDetail"), elevMaterialRequestDetail.Id), elevMaterialRequestDetail);

            // An empty JSON result tells the grid that the delete succeeded.
            return new NullJsonResult();
        }

        #endregion

    }
}
