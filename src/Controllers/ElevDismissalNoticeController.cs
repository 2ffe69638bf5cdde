/*
 * Serves the admin pages for dismissal notices and the product detail rows under them: listing,
 * creating, editing and deleting notices, plus adding, listing, updating and deleting detail rows.
 * Every action except Index first checks the ElevManageMaintenance permission; page actions answer
 * a refusal with AccessDeniedView and grid data actions with AccessDeniedDataTablesJson. Page
 * actions build models through _elevDismissalNoticeModelFactory and render plugin views by full
 * path, while grid endpoints return the factory output as JSON. Notice writes map the model to an
 * entity, persist it, log activity, save localized texts and flash a notification before
 * redirecting. Detail rows start from the product popup with zeroed amounts and are filled in
 * through the inline update action.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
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
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Admin controller whose actions share one permission record, so granting
    /// ElevManageMaintenance opens every page and grid endpoint here at once.
    /// </summary>
    public class ElevDismissalNoticeController : BaseAdminController
    {
        #region Field

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list, edit and popup models, so every view and JSON grid response
        /// here takes its shape from this factory.
        /// </summary>
        private readonly IElevDismissalNoticeModelFactory _elevDismissalNoticeModelFactory;
        /// <summary>
        /// Persists the parent notice entities that Create, Edit, Delete and the detail grid load
        /// by id.
        /// </summary>
        private readonly IElevDismissalNoticeService _elevDismissalNoticeService;
        /// <summary>
        /// Persists the detail rows that belong to a notice through their ElevDismissalNoticeId.
        /// </summary>
        private readonly IElevDismissalNoticeDetailService _elevDismissalNoticeDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IManufacturerService _manufacturerService;
        private readonly IProductService _productService;
        private readonly IManufacturerModelFactory _manufacturerModelFactory;
        #endregion

        #region Ctor

        /// <summary>
        /// Every dependency is supplied by constructor injection, and each parameter is stored once
        /// in its matching read-only field.
        /// </summary>
        public ElevDismissalNoticeController(IManufacturerModelFactory manufacturerModelFactory, IManufacturerService manufacturerService, IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevDismissalNoticeModelFactory elevDismissalNoticeModelFactory,
            IElevDismissalNoticeDetailService elevDismissalNoticeDetailService,
            IElevDismissalNoticeService elevDismissalNoticeService,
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
            _elevDismissalNoticeModelFactory = elevDismissalNoticeModelFactory;
            _elevDismissalNoticeService = elevDismissalNoticeService;
            _elevDismissalNoticeDetailService = elevDismissalNoticeDetailService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion
        #region Utilities

        /// <summary>
        /// Updates the localized properties of an attribute
        /// </summary>
        /// <param name="elevDismissalNotice">ElevDismissalNotice</param>
        /// <param name="model">Attribute model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_dismissal_notice elevDismissalNotice, ElevDismissalNoticeModel model)
        {
            // Each locale entry yields two saves keyed by its LanguageId, one for Title and one
            // for TotalWithTaxWritten; an empty Locales collection saves nothing. The entity must
            // already have its Id, which is why Create calls this only after the insert.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevDismissalNotice,
                                                                      x => x.Title,
                                                                      localized.Title,
                                                                      localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevDismissalNotice,
                                                                      x => x.TotalWithTaxWritten,
                                                                      localized.TotalWithTaxWritten,
                                                                      localized.LanguageId);
            }
        }

        #endregion

        #region ElevDismissalNotice actions

        /// <summary>
        /// Redirects without a permission check of its own, because List performs the check.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Starts from an empty search model, so the factory supplies the default filters and
        /// paging for the first page load.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeSearchModelAsync(new ElevDismissalNoticeSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/List.cshtml", model);
        }

        /// <summary>
        /// Called by the list grid with its paging and filter values, and answered with JSON rows
        /// rather than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeList(ElevDismissalNoticeSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passing a null entity makes the factory prepare a blank model for a new notice.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(new ElevDismissalNoticeModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/Create.cshtml", model);
        }

        /// <summary>
        /// When the submitted form contains a field named "save-continue", continueEditing is bound
        /// to true and the user lands on the Edit page of the new notice instead of the list.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevDismissalNoticeModel model, bool continueEditing)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevDismissalNotice = model.ToEntity<elev_dismissal_notice>();

                // The model carries a numeric choice while the entity stores a bool, so only the
                // value 1 maps to true; for example 0 or 2 both store false.
                elevDismissalNotice.FromMaintenanceDeparment = model.FromMaintenanceDeparmentId == 1;

                // Inserting comes first because the activity log message and the localized values
                // both use elevDismissalNotice.Id, which the insert fills in.
                await _elevDismissalNoticeService.InsertElevDismissalNoticeAsync(elevDismissalNotice);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevDismissalNotice", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevDismissalNotice"), elevDismissalNotice.Id), elevDismissalNotice);

                // Locales are saved after the activity log, so a failure here leaves the notice
                // inserted and logged but without its localized texts.
                await UpdateAttributeLocalesAsync(elevDismissalNotice, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevDismissalNoticeCreatedSuccessfully"));

                // Redirecting after a successful post keeps a browser refresh from submitting the
                // same notice again.
                return continueEditing ? RedirectToAction("Edit", new { id = elevDismissalNotice.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/Create.cshtml", model);
        }

        /// <summary>
        /// A missing id does not raise an error; the user is sent back to the list.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            // Loaded before the model is built because the factory fills the edit model from the
            // stored entity.
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(id);
            if (elevDismissalNotice == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(null, elevDismissalNotice);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts whose form holds "save" or
        /// "save-continue", so other submit buttons on the Edit page are not handled here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevDismissalNoticeModel model, bool continueEditing)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //try to get a elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(model.Id);
            // The id comes from the posted model, so a notice that was deleted meanwhile sends the
            // user back to the list.
            if (elevDismissalNotice == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity instead of creating a new one, so
                // properties the mapping does not cover keep their stored values.
                elevDismissalNotice = model.ToEntity(elevDismissalNotice);

                // Same conversion as in Create: only 1 stores true.
                elevDismissalNotice.FromMaintenanceDeparment = model.FromMaintenanceDeparmentId == 1;

                // Saved before the log and locales, so if a later step throws, the main fields are
                // already stored.
                await _elevDismissalNoticeService.UpdateElevDismissalNoticeAsync(elevDismissalNotice);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevDismissalNotice", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevDismissalNotice"), elevDismissalNotice.Id), elevDismissalNotice);

                await UpdateAttributeLocalesAsync(elevDismissalNotice, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevDismissalNoticeUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevDismissalNotice.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(model, elevDismissalNotice, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/Edit.cshtml", model);
        }

        /// <summary>
        /// Only POST is accepted, so a plain link cannot delete a notice.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //try to get a elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(id);
            // An unknown id sends the user back to the list with no notification.
            if (elevDismissalNotice == null)
                return RedirectToAction("List");

            // The delete, the activity log and the resource lookup all run inside the try, so any
            // of them failing shows the error and returns to Edit.
            try
            {
                await _elevDismissalNoticeService.DeleteElevDismissalNoticeAsync(elevDismissalNotice);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevDismissalNotice", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevDismissalNotice"), elevDismissalNotice.Id), elevDismissalNotice);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevDismissalNoticeDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (System.Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // The entity object is still in memory after a failed delete, so its Id can still
                // build the Edit redirect.
                return RedirectToAction("Edit", new { id = elevDismissalNotice.Id });
            }
        }

        /// <summary>
        /// Unlike the other actions here this one logs no activity.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeDetailUpdate(ElevDismissalNoticeDetailModel model)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //try to get a elevDismissalNotice detail with the specified id
            var elevDismissalNoticeDetail = await _elevDismissalNoticeDetailService.GetElevDismissalNoticeDetailByIdAsync(model.Id) ?? throw new System.ArgumentException("No Dismissal Notice Detail found with the specified id");

            // Copies the inline grid values onto the loaded row, leaving fields the mapping does
            // not cover as stored.
            elevDismissalNoticeDetail = model.ToEntity(elevDismissalNoticeDetail);
            await _elevDismissalNoticeDetailService.UpdateElevDismissalNoticeDetailAsync(elevDismissalNoticeDetail);

            // The inline grid needs only a successful empty JSON reply; it reloads its own rows
            // afterwards.
            return new NullJsonResult();
        }


        //product popup
        public virtual async Task<IActionResult> ProductAddPopup(int elevDismissalNoticeId)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            // The search model starts empty, so the product grid in the popup opens with the
            // factory's default filters.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/ProductAddPopup.cshtml", model);
        }

        //product popup
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareAddProductListModelAsync(searchModel);

            // Returns the popup product grid rows as JSON for each page or filter change.
            return Json(model);
        }

        /// <summary>
        /// FormValueRequired("save") limits this overload to the popup's save submission, which
        /// shares its name with the GET action that shows the popup.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            //get selected products
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // GetProductsByIdsAsync returns only products that exist, so unknown ids are skipped,
            // and an empty selection inserts nothing but still returns the refreshed popup.
            if (selectedProducts.Any())
            {
                // Each selected product becomes one new detail row; for example SelectedProductIds
                // 3 and 7 with ParentId 12 insert two rows for notice 12. A product already on the
                // notice gets a further row, because nothing here checks for duplicates.
                foreach (var product in selectedProducts)
                {
                    // Quantity, UnitPrice and Total start at 0 and are set later through
                    // ElevDismissalNoticeDetailUpdate; DisplayOrder 0 gives every new row the same
                    // order value.
                    await _elevDismissalNoticeDetailService.InsertElevDismissalNoticeDetailAsync(new elev_dismissal_notice_detail
                    {
                        ProductId = product.Id,
                        DisplayOrder = 0,
                        Quantity = 0,
                        UnitPrice = 0,
                        Total = 0,
                        ElevDismissalNoticeId = model.ParentId
                    });
                }
            }

            // Sets the flag that the returned popup view receives along with a fresh empty search
            // model.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevDismissalNotice/ProductAddPopup.cshtml", new AddProductSearchModel());
        }

        /// <summary>
        /// Lists the detail rows of one notice for the Edit page grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeDetails(ElevDismissalNoticeDetailSearchModel searchModel)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //try to get a elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(searchModel.ElevDismissalNoticeId)
                ?? throw new System.ArgumentException("No elevDismissalNotice found with the specified id");

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeDetailListModelAsync(searchModel, elevDismissalNotice);

            // The factory receives the loaded parent notice as well as the search model, so rows
            // are built for that notice only.
            return Json(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeDetailDelete(int id)
        {
            //check permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            // Unlike the notice actions, an unknown id here throws ArgumentException instead of
            // redirecting, because the caller is a grid request rather than a page.
            var elevDismissalNoticeDetail = await _elevDismissalNoticeDetailService.GetElevDismissalNoticeDetailByIdAsync(id)
                ?? throw new System.ArgumentException("No elev Dismissal Notice Detail found with the specified id");

            // Deleted before logging; the logged Id comes from the entity object still held in
            // memory.
            await _elevDismissalNoticeDetailService.DeleteElevDismissalNoticeDetailAsync(elevDismissalNoticeDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevDismissalNoticeDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevDismissalNoticeDetail"), elevDismissalNoticeDetail.Id), elevDismissalNoticeDetail);

            // The grid only needs a successful empty JSON reply before it reloads its rows.
            return new NullJsonResult();
        }
        #endregion
    }
}
