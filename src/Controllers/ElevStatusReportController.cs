/*
 * An admin-area controller for elev status reports and the changed-item product lines attached to
 * them. Every action first checks a permission; page actions answer a denial with the
 * access-denied view, and grid endpoints answer with access-denied JSON. The list and popup pages
 * render a search model, and their grids then post back to endpoints that return JSON built by the
 * model factory. Create and Edit map the posted model onto an entity, convert its status date to
 * UTC, persist it, log the activity, save localized text, then notify and redirect. Changed items
 * are added through the product popup and are edited or deleted by small JSON endpoints.
 */
using System;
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


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Derives from the admin base controller, which supplies the AccessDeniedView and
    /// AccessDeniedDataTablesJson responses used by the actions below.
    /// </summary>
    public class ElevStatusReportController : BaseAdminController
    {
        #region Fields
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IElevStatusReportModelFactory _elevStatusReportModelFactory;
        private readonly IElevStatusReportService _elevStatusReportService;
        private readonly IElevStatusReportChangedItemService _elevStatusReportChangedItemService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;
        #endregion
        #region Ctor

        /// <summary>
        /// Parameters are resolved by dependency injection by type, so the parameter order need not
        /// match the order of the assignments.
        /// </summary>
        public ElevStatusReportController(IDateTimeHelper dateTimeHelper,
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevStatusReportModelFactory elevStatusReportModelFactory,
            IElevStatusReportChangedItemService elevStatusReportChangedItemService,
            IElevStatusReportService elevStatusReportService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevStatusReportModelFactory = elevStatusReportModelFactory;
            _elevStatusReportService = elevStatusReportService;
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevStatusReportChangedItemService = elevStatusReportChangedItemService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Loops over the posted locales and saves the five text fields for each one under its
        /// LanguageId. With an empty Locales list nothing is saved. Both Create and Edit call it
        /// after the entity has been inserted or updated, so the entity already has the Id that the
        /// localized records point to.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_status_report elevStatusReport, ElevStatusReportModel model)
        {
            foreach (var localized in model.Locales)
            {
                // Each call stores one property for one language. For example, a model with two
                // locales makes ten save calls.
                await _localizedEntityService.SaveLocalizedValueAsync(elevStatusReport,
                    x => x.Title,
                    localized.Title,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevStatusReport,
                    x => x.Problem,
                    localized.Problem,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevStatusReport,
                    x => x.ReasonOfMalfunction,
                    localized.ReasonOfMalfunction,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevStatusReport,
                    x => x.GeneralNote,
                    localized.GeneralNote,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevStatusReport,
                    x => x.CustomerNote,
                    localized.CustomerNote,
                    localized.LanguageId);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sends the bare controller URL to the grid page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Needs the list permission and renders a blank search model, prepared by the factory,
        /// through the full plugin view path.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportList))
                return AccessDeniedView();

            var model = await _elevStatusReportModelFactory.PrepareElevStatusReportSearchModelAsync(new ElevStatusReportSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint. A denial returns JSON rather than a view, so the grid's AJAX call
        /// receives a response it can read.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStatusReportList(ElevStatusReportSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportList))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStatusReportModelFactory.PrepareElevStatusReportListModelAsync(searchModel);

            return Json(model);

        }
        /// <summary>
        /// A null entity tells the factory that there is no stored report to load values from.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return AccessDeniedView();

            var model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(new ElevStatusReportModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with
        /// the "save-continue" button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStatusReportModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return AccessDeniedView();

            // When validation fails, nothing is saved and the same posted model is re-prepared and
            // shown again.
            if (ModelState.IsValid)
            {
                // A new entity is created from the posted model. The service assigns its Id on
                // insert.
                var elevStatusReport = model.ToEntity<elev_status_report>();
                // The posted date is read as the admin's local time and stored as UTC. Value
                // throws if no date was posted, so the model must carry a date whenever it
                // validates.
                elevStatusReport.StatusDateUtc = _dateTimeHelper.ConvertToUtcTime(model.StatusDateUtc.Value, DateTimeKind.Local);

                // The insert must come first: the activity log text, the localized values and the
                // continue-editing redirect all use the new Id.
                await _elevStatusReportService.InsertElevStatusReportAsync(elevStatusReport);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStatusReport",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStatusReport"), elevStatusReport.Id), elevStatusReport);
                // Localized values are saved only after the insert and the activity log entry have
                // succeeded.
                await UpdateAttributeLocalesAsync(elevStatusReport, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStatusReportCreatedSuccessfully"));

                // Save-continue opens the new report for editing; a plain save returns to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStatusReport.Id }) : RedirectToAction("List");
            }

            // The factory rebuilds the form's supporting data for the re-displayed view. No entity
            // exists yet, so null is passed again.
            model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/Create.cshtml", model);
        }
        /// <summary>
        /// An unknown id leads back to the list instead of an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportEdit))
                return AccessDeniedView();

            var elevStatusReport = await _elevStatusReportService.GetElevStatusReportByIdAsync(id);
            if (elevStatusReport == null)
                return RedirectToAction("List");

            // A null model makes the factory build the form from the stored entity.
            var model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(null, elevStatusReport);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts from the "save" or "save-continue"
        /// buttons, so other submit buttons on the form do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStatusReportModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportEdit))
                return AccessDeniedView();

            // The report is reloaded by the posted Id. A report that no longer exists sends the
            // admin back to the list.
            var elevStatusReport = await _elevStatusReportService.GetElevStatusReportByIdAsync(model.Id);
            if (elevStatusReport == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity instead of creating a new one,
                // so the stored Id is kept for the update.
                elevStatusReport = model.ToEntity(elevStatusReport);
                // Same conversion as in Create: the edited local date becomes UTC before saving.
                elevStatusReport.StatusDateUtc = _dateTimeHelper.ConvertToUtcTime(model.StatusDateUtc.Value, DateTimeKind.Local);

                await _elevStatusReportService.UpdateElevStatusReportAsync(elevStatusReport);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStatusReport",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStatusReport"), elevStatusReport.Id), elevStatusReport);

                await UpdateAttributeLocalesAsync(elevStatusReport, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStatusReportUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevStatusReport.Id }) : RedirectToAction("List");
            }
            // On a validation failure the factory receives both the posted values and the stored
            // entity.
            model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(model, elevStatusReport, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/Edit.cshtml", model);
        }

        /// <summary>
        /// Needs the delete permission. An unknown id returns to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportDelete))
                return AccessDeniedView();

            var elevStatusReport = await _elevStatusReportService.GetElevStatusReportByIdAsync(id);
            if (elevStatusReport == null)
                return RedirectToAction("List");

            try
            {
                // The activity log entry and the success message run only if this delete does not
                // throw.
                await _elevStatusReportService.DeleteElevStatusReportAsync(elevStatusReport);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStatusReport",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStatusReport"), elevStatusReport.Id), elevStatusReport);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStatusReportDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // On failure the exception is shown as an error notification, and the admin is
                // returned to the same report's edit page rather than to the list.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevStatusReport.Id });
            }
        }
        /// <summary>
        /// Inline grid update for a single changed item, guarded by the create permission. An
        /// unknown id throws ArgumentException instead of redirecting. Success returns an empty
        /// JSON result that the grid can accept.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStatusReportChangedItemUpdate(ElevStatusReportChangedItemModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return AccessDeniedView();

            //try to get a Changed Parts Assay Detail with the specified id
            var elevStatusReportChangedItem = await _elevStatusReportChangedItemService.GetElevStatusReportChangedItemByIdAsync(model.Id)
                ?? throw new ArgumentException("No Changed Parts Assay Detail found with the specified id");

            // Copies the posted grid fields onto the loaded item, so the item keeps its Id and its
            // report link unless the model changes them.
            elevStatusReportChangedItem = model.ToEntity(elevStatusReportChangedItem);
            await _elevStatusReportChangedItemService.UpdateElevStatusReportChangedItemAsync(elevStatusReportChangedItem);

            return new NullJsonResult();
        }
        /// <summary>
        /// Opens the product picker with a blank search model prepared by the factory.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevStatusReportId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return AccessDeniedView();

            var model = await _elevStatusReportModelFactory.PrepareAddProductToElevStatusReportSearchModelAsync(
                    new AddProductToElevStatusReportSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/ProductAddPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevStatusReportSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStatusReportModelFactory.PrepareAddProductToElevStatusReportListModelAsync(searchModel);

            return Json(model);

        }

        /// <summary>
        /// Handles the picker's "save" button. Each product the service returns for the selected
        /// ids becomes one changed item on the report. For example, selecting products 5 and 9
        /// inserts two rows, each with quantity, unit price and total set to 0, to be filled in
        /// later through the inline update.
        /// </summary>
        [HttpPost, FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevStatusReportModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return AccessDeniedView();

            // The selected ids are passed as an array, and only the products the service finds get
            // a row.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (products.Any())
            {
                foreach (var prod in products)
                {
                    var newData = new elev_status_report_changed_item
                    {
                        ProductId = prod.Id,
                        Quantity = 0,
                        UnitPrice = 0,
                        Total = 0,
                        ElevStatusReportId = model.ElevStatusReportId
                    };

                    // Each row is inserted on its own; the rows are not collected and written as a
                    // batch.
                    await _elevStatusReportChangedItemService.InsertElevStatusReportChangedItemAsync(newData);

                }
            }

            // Set whether or not any product was selected.
            ViewBag.RefreshPage = true;

            // The popup is re-rendered with a fresh, empty search model, so the posted selection
            // is not carried over.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStatusReport/ProductAddPopup.cshtml", new AddProductToElevStatusReportSearchModel());
        }

        /// <summary>
        /// Grid data for one report's changed items. A missing report throws ArgumentException
        /// rather than returning an empty grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStatusReportChangedItems(ElevStatusReportChangedItemSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return await AccessDeniedDataTablesJson();

            //try to get a elevStatusReport with the specified id
            var elevStatusReport = await _elevStatusReportService.GetElevStatusReportByIdAsync(searchModel.ElevStatusReportId)
                ?? throw new ArgumentException("No elevStatusReport found with the specified id");

            // The factory receives the loaded report together with the search model to build the
            // rows.
            var model = await _elevStatusReportModelFactory.PrepareElevStatusReportChangedItemListModelAsync(searchModel, elevStatusReport);
            return Json(model);
        }
        /// <summary>
        /// Deletes a single changed item from the grid, under the create permission. An unknown id
        /// throws.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStatusReportChangedItemDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceStatusReportCreate))
                return AccessDeniedView();

            //try to get a elev Changed Parts Assay Detail with the specified id
            var elevStatusReportChangedItem = await _elevStatusReportChangedItemService.GetElevStatusReportChangedItemByIdAsync(id)
                ?? throw new ArgumentException("No elev Changed Parts Assay Detail found with the specified id");

            // The deleted item's Id is still available on the in-memory object, so the activity
            // log below can include it.
            await _elevStatusReportChangedItemService.DeleteElevStatusReportChangedItemAsync(elevStatusReportChangedItem);
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStatusReportChangedItem",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStatusReportChangedItem"), elevStatusReportChangedItem.Id), elevStatusReportChangedItem);
            // Returns an empty JSON result for the grid's AJAX call.
            return new NullJsonResult();
        }

        #endregion
    }
}
