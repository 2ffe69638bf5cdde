/*
 * Admin MVC controller for materials requisitions attached to elevator stage details, together
 * with their product lines. Every action except Index and the two stage projection endpoints first
 * checks a permission and returns an access-denied view or grid JSON when it fails. Create and
 * Edit save the requisition header first and then seed its lines. The seeding reads the stage
 * detail named by the header's StageId, merges the product ids linked to that detail's stage type,
 * stop type and door type into one distinct list, and inserts a zero-valued line for each product
 * the requisition does not yet have. Further lines come from the product popup, and lines are
 * updated or deleted one at a time through grid endpoints that return empty JSON.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Controllers;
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
using Nop.Services.Seo;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using StageDto = Nop.Plugin.FenriNia.Ixtetia.Domain.DTO.StageDto;

#endregion

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevStageMaterialsRequisitionController : BaseAdminController
    {
        #region Fields

        #region Services

        /// <summary>
        /// The stage type, stop type and door type services each return a product id list, and
        /// StoreElevStageMaterialsRequisitionDetail merges these lists into the lines it seeds.
        /// </summary>
        private readonly IElevDoorTypeService _elevDoorTypeService;
        /// <summary>
        /// Resolves the header's StageId into a stage detail that carries the three type ids used
        /// for seeding.
        /// </summary>
        private readonly IElevStageDetailService _elevStageDetailService;
        /// <summary>
        /// Source of the stage and stage-detail projections returned as JSON.
        /// </summary>
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStopTypeService _elevStopTypeService;

        #endregion

        #region Factories

        private readonly IManufacturerModelFactory _manufacturerModelFactory;
        /// <summary>
        /// Converts the posted request date to UTC in both Create and Edit.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;

        #endregion

        #region Services

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list, edit, detail-grid and product-popup models, so the actions here
        /// only authorize, persist and redirect.
        /// </summary>
        private readonly IElevStageMaterialsRequisitionModelFactory _elevStageMaterialsRequisitionModelFactory;
        /// <summary>
        /// Persists the requisition header; its generated Id becomes the parent key of every line.
        /// </summary>
        private readonly IElevStageMaterialsRequisitionService _elevStageMaterialsRequisitionService;
        /// <summary>
        /// Persists requisition lines and checks whether a product already has a line under a given
        /// parent, which keeps reseeding from adding duplicates.
        /// </summary>
        private readonly IElevStageMaterialsRequisitionDetailService _elevStageMaterialsRequisitionDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly IManufacturerService _manufacturerService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;
        private readonly ISettingService _settingService;
        private readonly IWorkContext _workContext;

        #endregion

        #endregion

        #region Ctor

        /// <summary>
        /// Stores each injected dependency in its matching field; the controller keeps no other
        /// state between requests.
        /// </summary>
        public ElevStageMaterialsRequisitionController(IElevStageTypeService elevStageTypeService,
            IElevStopTypeService elevStopTypeService, IElevDoorTypeService elevDoorTypeService, IElevStageService elevStageService,
            IElevStageDetailService elevStageDetailService, IDateTimeHelper dateTimeHelper, IManufacturerModelFactory manufacturerModelFactory, IManufacturerService manufacturerService,
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevStageMaterialsRequisitionModelFactory elevStageMaterialsRequisitionModelFactory,
            IElevStageMaterialsRequisitionDetailService elevStageMaterialsRequisitionDetailService,
            IElevStageMaterialsRequisitionService elevStageMaterialsRequisitionService,
            IGenericAttributeService genericAttributeService, IWorkContext workContext)
        {
            _elevStageTypeService = elevStageTypeService;
            _elevStopTypeService = elevStopTypeService;
            _elevDoorTypeService = elevDoorTypeService;

            _elevStageService = elevStageService;
            _elevStageDetailService = elevStageDetailService;

            _dateTimeHelper = dateTimeHelper;
            _manufacturerModelFactory = manufacturerModelFactory;
            _manufacturerService = manufacturerService;
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevStageMaterialsRequisitionModelFactory = elevStageMaterialsRequisitionModelFactory;
            _elevStageMaterialsRequisitionService = elevStageMaterialsRequisitionService;
            _elevStageMaterialsRequisitionDetailService = elevStageMaterialsRequisitionDetailService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the Title of each entry in model.Locales against the entity, keyed by language id.
        /// It must run after the entity has an Id, so both Create and Edit call it only after
        /// insert or update.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(
            elev_stage_materials_requisition elevStageMaterialsRequisition,
            ElevStageMaterialsRequisitionModel model)
        {
            foreach (var local in model.Locales)
                await _localizedEntityService.SaveLocalizedValueAsync(elevStageMaterialsRequisition, x => x.Title,
                    local.Title, local.LanguageId);
        }

        /// <summary>
        /// Two-pointer intersection that assumes both lists are sorted ascending and that m and n
        /// do not exceed their counts. The smaller side advances until the values match, and a
        /// matched value is added once even if it repeats. Example: [1,2,2,5] and [2,2,3,5] step
        /// 1&lt;2, match 2, match 2 again (skipped as present), 5&gt;3, match 5, giving [2,5].
        /// </summary>
        public IList<int> GetIntersectionOfTwoArray(IList<int> arr1, IList<int> arr2, int m, int n)
        {
            var list = new List<int>();
            int i = 0, j = 0, k = 0;
            // The loop stops as soon as either list is exhausted, because no later value on the
            // other side can still match.
            while (i < m && j < n)
            {
                if (arr1[i] < arr2[j]) // Don't store if the arr1[i] is smaller
                    i++;
                else if (arr2[j] < arr1[i]) // Don't store if the arr2[j] is smaller
                    j++;
                else
                {
                    //Store the intersection value in the Third array only if it is equal on both the arrays
                    //and the array value does not exists on the Third array
                    if (!list.Contains(arr2[j]))
                        list.Add(arr2[j]);
                    // On a match both pointers advance together, so paired duplicates are consumed
                    // in pairs.
                    i++;
                    j++;
                }
            }

            return list;
        }

        /// <summary>
        /// Enumerable.Union removes duplicates and keeps first-seen order across the three lists.
        /// Example: [3,1], [1,4] and [4,3,7] give [3,1,4,7]. This is what lets seeding create at
        /// most one line per product.
        /// </summary>
        public IList<int> GetUnionOfThreeArrays(IList<int> arr1, IList<int> arr2, IList<int> arr3)
        {
            return arr1.Union(arr2).ToArray().Union(arr3).ToList();
        }

        /// <summary>
        /// Seeds product lines for a saved requisition. Example: stage type products [5,8], stop
        /// type [8] and door type [9] give [5,8,9]. If 8 already has a line under this requisition,
        /// new zero-quantity, zero-price lines are inserted for 5 and 9 only.
        /// </summary>
        protected virtual async Task StoreElevStageMaterialsRequisitionDetail(
            elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // StageId on the header is looked up as a stage detail id, not as a stage id.
            var selectedStageDetail =
                await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.StageId);
            var elevStageTypeProducts =
                await _elevStageTypeService.GetProductsOfElevStageTypeAsync(selectedStageDetail.ElevStageTypeId);
            var elevStopTypeProducts =
                await _elevStopTypeService.GetProductsOfElevStopTypeAsync(selectedStageDetail.ElevStopTypeId);
            var elevDoorTypeProducts =
                await _elevDoorTypeService.GetProductsOfElevDoorTypeAsync(selectedStageDetail.ElevDoorTypeId);

            // Overlap between the three type lists collapses here, before any line is inserted.
            var allProducts = GetUnionOfThreeArrays(elevStageTypeProducts, elevStopTypeProducts, elevDoorTypeProducts);

            if (allProducts.Any())
            {
                foreach (var m in allProducts)
                {
                    // This per-product existence check makes the method safe to run on every save.
                    // Lines already present, including ones the user has edited, are left
                    // untouched.
                    if (!_elevStageMaterialsRequisitionDetailService.IsProductForMaterialsRequisitionParentFound(
                            elevStageMaterialsRequisition.Id, m))
                    {
                        // New lines start with DisplayOrder, Quantity, UnitPrice and Total all at
                        // zero; the user fills them in later through the detail update endpoint.
                        await _elevStageMaterialsRequisitionDetailService
                            .InsertElevStageMaterialsRequisitionDetailAsync(
                                new elev_stage_materials_requisition_detail
                                {
                                    ProductId = m,
                                    DisplayOrder = 0,
                                    Quantity = 0,
                                    UnitPrice = decimal.Zero,
                                    Total = 0,
                                    ElevStageMaterialsRequisitionId = elevStageMaterialsRequisition.Id
                                });
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The bare controller URL redirects to List.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Returns the stage service's projection of all stages as JSON. This endpoint has no
        /// permission check.
        /// </summary>
        public virtual IActionResult GetAllElevStagesProjected()
        {
            var response = _elevStageService.GetAllElevStagesProjected();
            return Json(response);
        }

        /// <summary>
        /// Returns the projected details of the given stage as JSON, so the form can narrow the
        /// stage detail choices to the selected stage.
        /// </summary>
        public virtual IActionResult GetAllElevStageDetailsProjected(int stageId)
        {
            var response = _elevStageService.GetAllElevStageDetailsProjected(stageId);
            return Json(response);
        }

        /// <summary>
        /// Renders the list page from an empty search model prepared by the factory; the grid rows
        /// are then fetched through ElevStageMaterialsRequisitionList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageRequestMaterialList))
                return AccessDeniedView();

            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionSearchModelAsync(new ElevStageMaterialsRequisitionSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint. On a failed permission check it returns DataTables-shaped JSON
        /// rather than a view, so the grid can show the denial.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionList(
            ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageRequestMaterialList))
                return await AccessDeniedDataTablesJson();

            var model =
                await _elevStageMaterialsRequisitionModelFactory
                    .PrepareElevStageMaterialsRequisitionListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows the blank create form; the factory gets a new model, no entity and false as its
        /// last argument.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return AccessDeniedView();
            var model =
                await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(
                    new ElevStageMaterialsRequisitionModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/Create.cshtml", model);
        }

        /// <summary>
        /// Handles both the save and save-continue buttons. The form name sets continueEditing,
        /// which decides between redirecting to Edit and redirecting to List.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageMaterialsRequisitionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageRequestMaterialCreate))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The order of steps matters: the header is inserted first so that it gets an Id,
                // and line seeding, the activity log and locale saving all depend on that Id.
                var elevStageMaterialsRequisition = model.ToEntity<elev_stage_materials_requisition>();
                // The posted request date is treated as local time and converted to UTC before it
                // is stored.
                elevStageMaterialsRequisition.RequestDateUtc =
                    _dateTimeHelper.ConvertToUtcTime((DateTime)model.RequestDateUtc, DateTimeKind.Local);

                elevStageMaterialsRequisition.CreatedOnUtc = DateTime.UtcNow;

                await _elevStageMaterialsRequisitionService.InsertElevStageMaterialsRequisitionAsync(
                    elevStageMaterialsRequisition);

                // Seeding runs right after the insert, so a new requisition opens with one line
                // per product linked to its stage detail's types.
                await StoreElevStageMaterialsRequisitionDetail(elevStageMaterialsRequisition);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync(
                        "ActivityLog.AddNewElevStageMaterialsRequisition"), elevStageMaterialsRequisition.Id),
                    elevStageMaterialsRequisition);
                await UpdateAttributeLocalesAsync(elevStageMaterialsRequisition, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync(
                        "Plugins.FenriNia.Ixtetia.Admin.ElevStageMaterialsRequisitionCreatedSuccessfully"),
                    true);

                // Save-continue goes to Edit using the Id generated by the insert.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevStageMaterialsRequisition.Id })
                    : RedirectToAction("List");
            }

            // When validation fails, the factory rebuilds the model from the posted values with
            // true as its last argument, unlike the GET action, and the create view is shown
            // again.
            model = await _elevStageMaterialsRequisitionModelFactory
                .PrepareElevStageMaterialsRequisitionModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the requisition and redirects to List when the id does not exist; otherwise the
        /// factory builds the model from the entity alone. The showtour parameter is not read.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageRequestMaterialEdit))
                return AccessDeniedView();

            var elevStageMaterialsRequisition =
                await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(id);
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            var model =
                await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(null,
                    elevStageMaterialsRequisition, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts from the save or save-continue buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageMaterialsRequisitionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageRequestMaterialEdit))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition =
                await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(model.Id);
            // An unknown id redirects to List before validation runs, so a stale form cannot
            // create a new record.
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity instead of creating a new one, so
                // fields that the mapping leaves out keep their stored values.
                elevStageMaterialsRequisition =
                    model.ToEntity(elevStageMaterialsRequisition);

                // The date is read from the entity after mapping and then converted from local
                // time to UTC, the same conversion Create performs.
                elevStageMaterialsRequisition.RequestDateUtc =
                    _dateTimeHelper.ConvertToUtcTime((DateTime)elevStageMaterialsRequisition.RequestDateUtc,
                        DateTimeKind.Local);
                await _elevStageMaterialsRequisitionService.UpdateElevStageMaterialsRequisitionAsync(
                    elevStageMaterialsRequisition);

                // Seeding runs again on every save. If StageId changed, products of the new
                // detail's types are added, while lines from the earlier detail stay in place. A
                // seeded product whose line was deleted comes back here.
                await StoreElevStageMaterialsRequisitionDetail(elevStageMaterialsRequisition);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync(
                        "ActivityLog.EditElevStageMaterialsRequisition"), elevStageMaterialsRequisition.Id),
                    elevStageMaterialsRequisition);
                await UpdateAttributeLocalesAsync(elevStageMaterialsRequisition, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync(
                        "Plugins.FenriNia.Ixtetia.Admin.ElevStageMaterialsRequisitionUpdatedSuccessfully"),
                    true);

                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevStageMaterialsRequisition.Id })
                    : RedirectToAction("List");
            }

            // The factory gets both the posted model and the entity, with true as its last
            // argument, so the edit form is redisplayed after a validation failure.
            model = await _elevStageMaterialsRequisitionModelFactory
                .PrepareElevStageMaterialsRequisitionModelAsync(model, elevStageMaterialsRequisition, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes the header and then logs and notifies. Any exception from these steps is caught,
        /// shown as an error notification, and the user is sent back to the Edit page of the same
        /// record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageStageRequestMaterialDelete))
                return AccessDeniedView();

            var elevStageMaterialsRequisition =
                await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(id);
            // A missing id redirects to List without an error message.
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            try
            {
                await _elevStageMaterialsRequisitionService.DeleteElevStageMaterialsRequisitionAsync(
                    elevStageMaterialsRequisition);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync(
                        "ActivityLog.DeleteElevStageMaterialsRequisition"), elevStageMaterialsRequisition.Id),
                    elevStageMaterialsRequisition);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync(
                        "Plugins.FenriNia.Ixtetia.Admin.ElevStageMaterialsRequisitionDeletedSuccessfully"),
                    true);

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc, true);
                // The in-memory entity still holds its Id, so the redirect can point back to the
                // record that failed to delete.
                return RedirectToAction("Edit", new { id = elevStageMaterialsRequisition.Id });
            }
        }

        /// <summary>
        /// Inline grid update of one line. Like the other line endpoints, it checks the create
        /// permission rather than the edit permission. A missing id throws ArgumentException;
        /// success returns empty JSON for the grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetailUpdate(
            ElevStageMaterialsRequisitionDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return AccessDeniedView();

            var elevStageMaterialsRequisitionDetail =
                await _elevStageMaterialsRequisitionDetailService.GetElevStageMaterialsRequisitionDetailByIdAsync(
                    model.Id)
                ?? throw new ArgumentException("No Dismissal Notice Detail found with the specified id");

            // Posted line values are mapped onto the stored entity before it is saved.
            elevStageMaterialsRequisitionDetail =
                model.ToEntity(elevStageMaterialsRequisitionDetail);

            await _elevStageMaterialsRequisitionDetailService.UpdateElevStageMaterialsRequisitionDetailAsync(
                elevStageMaterialsRequisitionDetail);

            return new NullJsonResult();
        }

        /// <summary>
        /// Opens the product picker with an empty search model. The requisition id in the query
        /// string is not passed into the model.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevStageMaterialsRequisitionId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return AccessDeniedView();

            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareAddProductSearchModelAsync(
                new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/ProductAddPopup.cshtml",
                model);
        }

        /// <summary>
        /// Grid data for the product picker; on a denied permission it returns DataTables-shaped
        /// JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return await AccessDeniedDataTablesJson();

            var model =
                await _elevStageMaterialsRequisitionModelFactory.PrepareAddProductListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Adds one line for each selected product under model.ParentId. Unlike seeding, this does
        /// not check for existing lines, so picking a product that is already on the requisition
        /// adds a second line for it.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return AccessDeniedView();

            // Only products that the product service resolves from the selected ids receive lines;
            // the inserted lines carry each resolved product's Id.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (products.Any())
            {
                foreach (var product in products)
                {
                    await _elevStageMaterialsRequisitionDetailService
                        .InsertElevStageMaterialsRequisitionDetailAsync(
                        new elev_stage_materials_requisition_detail
                        {
                            ProductId = product.Id,
                            DisplayOrder = 0,
                            Quantity = 0,
                            UnitPrice = decimal.Zero,
                            Total = 0,
                            ElevStageMaterialsRequisitionId = model.ParentId
                        });
                }
            }

            // Sets a view flag and returns the popup view with a fresh search model after the
            // inserts.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStageMaterialsRequisition/ProductAddPopup.cshtml",
                new AddProductSearchModel());
        }

        /// <summary>
        /// Grid data for the lines of one requisition. An unknown requisition id throws
        /// ArgumentException instead of returning an empty grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetails(
            ElevStageMaterialsRequisitionDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return await AccessDeniedDataTablesJson();

            var elevStageMaterialsRequisition =
                await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(
                    searchModel.ElevStageMaterialsRequisitionId)
                ?? throw new ArgumentException("No elevStageMaterialsRequisition found with the specified id");

            var model =
                await _elevStageMaterialsRequisitionModelFactory
                    .PrepareElevStageMaterialsRequisitionDetailListModelAsync(searchModel,
                        elevStageMaterialsRequisition);

            return Json(model);
        }

        /// <summary>
        /// Deletes one line and logs the deletion. An unknown id throws ArgumentException; success
        /// returns empty JSON for the grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider
                    .ManageStageRequestMaterialCreate))
                return AccessDeniedView();


            var elevStageMaterialsRequisitionDetail =
                await _elevStageMaterialsRequisitionDetailService.GetElevStageMaterialsRequisitionDetailByIdAsync(id)
                ?? throw new ArgumentException("No elev Dismissal Notice Detail found with the specified id");

            // The deletion comes before the activity log, and the log entry takes its Id from the
            // entity object still held in memory.
            await _elevStageMaterialsRequisitionDetailService.DeleteElevStageMaterialsRequisitionDetailAsync(
                elevStageMaterialsRequisitionDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageMaterialsRequisitionDetail",
                string.Format(await _localizationService.GetResourceAsync(
                    "ActivityLog.DeleteElevStageMaterialsRequisitionDetail"), elevStageMaterialsRequisitionDetail.Id),
                elevStageMaterialsRequisitionDetail);

            return new NullJsonResult();
        }

        #endregion
    }
}
