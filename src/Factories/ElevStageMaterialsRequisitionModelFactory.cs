/*
 * Builds the admin view models for stage materials requisitions and for the product picker used to
 * add their lines. Each search-model method fills dropdown lists and page size. The matching list
 * method then loads entities, pages them and maps each row into a grid model, filling display
 * names through other services. PrepareElevStageMaterialsRequisitionModelAsync fills the edit
 * model and binds its nested line-item search model to the requisition's Id, so the detail list
 * method can later load that requisition's lines with totals and stock flags. The factory reads
 * only its injected services and keeps no state between calls.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Core;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the ElevStageMaterialsRequisition model factory implementation
    /// </summary>
    public class ElevStageMaterialsRequisitionModelFactory : IElevStageMaterialsRequisitionModelFactory
    {
        #region Fields

        /// <summary>
        /// Assigned once in the constructor and only read afterwards, so calls share no mutable
        /// data.
        /// </summary>
        private readonly IElevStageMaterialsRequisitionService _elevStageMaterialsRequisitionService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevStageMaterialsRequisitionDetailService _elevStageMaterialsRequisitionDetailService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevContractService _elevContractService;
        private readonly IElevStageTypeService _elevStageTypeService;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores each of the fourteen services as given, without checks.
        /// </summary>
        public ElevStageMaterialsRequisitionModelFactory(IElevStageTypeService elevStageTypeService, IElevGenElevatorService elevGenElevatorService, IElevStageDetailService elevStageDetailService, IElevContractService elevContractService, ICustomerService customerService, IDateTimeHelper dateTimeHelper, IElevCorporationService elevCorporationService, IProductService productService, IElevStageMaterialsRequisitionService elevStageMaterialsRequisitionService, IElevAdminModelFactory elevAdminModelFactory, ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IBaseAdminModelFactory baseAdminModelFactory, IElevStageMaterialsRequisitionDetailService elevStageMaterialsRequisitionDetailService)
        {
            _elevStageTypeService = elevStageTypeService;
            _elevGenElevatorService = elevGenElevatorService;
            _elevStageDetailService = elevStageDetailService;
            _elevContractService = elevContractService;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevCorporationService = elevCorporationService;
            _productService = productService;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevStageMaterialsRequisitionService = elevStageMaterialsRequisitionService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevStageMaterialsRequisitionDetailService = elevStageMaterialsRequisitionDetailService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Ties the nested line-item grid to one requisition and sets its page size. Both arguments
        /// are required, and either one being null throws before anything is changed.
        /// </summary>
        protected virtual ElevStageMaterialsRequisitionDetailSearchModel PrepareElevStageMaterialsRequisitionDetailSearchModel(ElevStageMaterialsRequisitionDetailSearchModel searchModel, elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevStageMaterialsRequisition == null)
                throw new ArgumentNullException(nameof(elevStageMaterialsRequisition));

            // Records which requisition the line-item grid belongs to, so its data requests
            // concern that requisition's lines only.
            searchModel.ElevStageMaterialsRequisitionId = elevStageMaterialsRequisition.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Looks the product up by id and reports whether its total stock quantity is above zero.
        /// Zero or negative stock gives false.
        /// </summary>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            var product = await _productService.GetProductByIdAsync(productId);
            return await _productService.GetTotalStockQuantityAsync(product, true) > 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare product search model
        /// </summary>
        /// <param name="searchModel">Product search model</param>
        /// <returns>Product search model</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            // Fills the product picker's filter dropdowns. The true flag asks each list to include
            // its special default item, so the popup can start unfiltered.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare common parameters for collections
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories, true);
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers, true);
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores, true);
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors, true);
            await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes, true);

            //prepare page parameters
            searchModel.SetPopupGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Searches products for the picker. Category and manufacturer filters are wrapped in
        /// one-element lists, and a product type of 0 or less means no type filter. The grid's Page
        /// is 1-based while the service takes a 0-based index, so Page 3 with PageSize 10 asks for
        /// index 2, i.e. products 21 to 30.
        /// </summary>
        public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get products
            var products = await _productService.SearchProductsAsync(showHidden: true,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductListModel().PrepareToGrid(searchModel,
                products, () => products.Select(product => product.ToModel<ProductModel>()));

            // Each found product is mapped to a ProductModel, and the paged result's counts go to
            // the grid.
            return model;
        }

        /// <summary>
        /// Prepare elevStage materials requisition search model
        /// </summary>
        /// <param name="searchModel">ElevStage materials requisition search model</param>
        /// <returns>ElevStage materials requisition search model</returns>
        public virtual async Task<ElevStageMaterialsRequisitionSearchModel> PrepareElevStageMaterialsRequisitionSearchModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            // Fills the requisition list's filter dropdowns, each with its special default item
            // included.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available corporate
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations, true);

            //prepare available stageDetails
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(searchModel.AvailableStageDetails, true);
           
            // Contracts and elevators get their own filter lists in the same way as corporations
            // and stage details.
            await _elevAdminModelFactory.PrepareElevContractAsync(searchModel.AvailableContracts, true);
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(searchModel.AvailableElevGenElevators, true);


            // The corporation filter is flagged hidden when its list leaves nothing to choose
            // from.
            searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged elevStage materials requisition list model
        /// </summary>
        /// <param name="searchModel">ElevStage materials requisition search model</param>
        /// <returns>ElevStage materials requisition list model</returns>
        public virtual async Task<ElevStageMaterialsRequisitionListModel> PrepareElevStageMaterialsRequisitionListModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            // Converts the date filters, loads every matching requisition and then pages them in
            // memory before mapping each row for the grid.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));
            
            // The From date is taken as local time in the current user's time zone and converted
            // to UTC to match the stored request dates.
            DateTime? createdOnFromValue = (searchModel.CreatedOnFrom == null) ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // After conversion one day is added to the To date, so a To value of midnight on some
            // day covers requisitions made at any time on that day.
            DateTime? createdToFromValue = (searchModel.CreatedOnTo == null) ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            //get elevStage materials requisitions
            var elevStageMaterialsRequisitions = (await _elevStageMaterialsRequisitionService.GetAllElevStageMaterialsRequisitionsAsync(
                stageDetailId: searchModel.SearchStageDetailId,
                contractId: searchModel.SearchContractId,
                elevGenElevatorId: searchModel.SearchElevGenElevatorId,
                corporationId: searchModel.SearchCorporationId,
                startDateUtc: createdOnFromValue,
                endDateUtc: createdToFromValue,
                title: searchModel.SearchTitle,
                pageIndex: 0,
                pageSize: int.MaxValue
                )).ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevStageMaterialsRequisitionListModel().PrepareToGridAsync(searchModel, elevStageMaterialsRequisitions, () =>
            {
                // Mapping runs only when the grid asks for its items. Each row makes up to six
                // service calls, so a 15-row page makes about ninety.
                return elevStageMaterialsRequisitions.SelectAwait(async elevStageMaterialsRequisition =>
                {
                    //fill in model values from the entity
                    var elevStageMaterialsRequisitionModel = elevStageMaterialsRequisition.ToModel<ElevStageMaterialsRequisitionModel>();
                    // RequestDateUtc and CorporationId are read with .Value, so a requisition
                    // missing either one throws here rather than showing an empty cell.
                    elevStageMaterialsRequisitionModel.RequestDateUtc = elevStageMaterialsRequisition.RequestDateUtc.Value;

                    // A corporation id that no longer resolves leaves CorporateName null instead
                    // of failing the row.
                    elevStageMaterialsRequisitionModel.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevStageMaterialsRequisition.CorporationId.Value))?.Name;
                    var elevGenElevator = (await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevStageMaterialsRequisition.ElevGenElevatorId));
                    elevStageMaterialsRequisitionModel.ElevGenElevatorName = elevGenElevator?.Name;
                    var stageDetail = (await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.StageId));
                    // A requisition whose StageId no longer resolves shows an empty stage name.
                    var stageTypeName = stageDetail == null ? null : (await _elevStageTypeService.GetElevStageTypeByIdAsync(stageDetail.ElevStageTypeId))?.Name;
                    elevStageMaterialsRequisitionModel.StageName = stageTypeName;
                    // Contracts are shown by their Title, and a missing contract gives null.
                    elevStageMaterialsRequisitionModel.ContractName = (await _elevContractService.GetElevContractByIdAsync(elevStageMaterialsRequisition.ContractId))?.Title;
                    var technician = await _customerService.GetCustomerByIdAsync(elevStageMaterialsRequisition.TechnicianId);
                    // Shows the technician's username, or the email when the username is empty.
                    // When no customer is found, both are null and the name stays null.
                    elevStageMaterialsRequisitionModel.TechnicianName = !string.IsNullOrEmpty(technician?.Username) ? technician?.Username : technician?.Email;

                    return elevStageMaterialsRequisitionModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elevStage materials requisition model
        /// </summary>
        /// <param name="model">ElevStage materials requisition model</param>
        /// <param name="elevStageMaterialsRequisition">ElevStage materials requisition</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevStage materials requisition model</returns>
        public virtual async Task<ElevStageMaterialsRequisitionModel> PrepareElevStageMaterialsRequisitionModelAsync(ElevStageMaterialsRequisitionModel model,
            elev_stage_materials_requisition elevStageMaterialsRequisition, bool excludeProperties = false)
        {
            // Stays null for a new requisition, so the locale models are created without values.
            Func<ElevStageMaterialsRequisitionLocalizedModel, int, Task> localizedModelConfiguration = null;

            // The entity-based steps run only when editing an existing requisition. For a new one,
            // only the dropdowns and locales below are filled.
            if (elevStageMaterialsRequisition != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // The model is built from the entity only when the caller passed none. A model
                    // posted back with user input keeps its values but still gets the nested
                    // search model and dropdowns.
                    model = elevStageMaterialsRequisition.ToModel<ElevStageMaterialsRequisitionModel>();
                    model.RequestDateUtc = elevStageMaterialsRequisition.RequestDateUtc.Value;
                    // The parent stage is found through the requisition's stage detail and its
                    // ElevStageId. It is 0 when the stage detail no longer exists.
                    model.ParentStageId = (await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.StageId))?.ElevStageId ?? 0;
                }

                //prepare nested search model
                PrepareElevStageMaterialsRequisitionDetailSearchModel(model.ElevStageMaterialsRequisitionDetailSearchModel, elevStageMaterialsRequisition);

                // For each language the localized Title is read. The two false flags stop it from
                // falling back to the standard title, so a language with no translation shows an
                // empty field.
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Title = await _localizationService.GetLocalizedAsync(elevStageMaterialsRequisition, entity =>
                        entity.Title, languageId, false, false);
                };
            }

            //prepare available parent stages
            await _elevAdminModelFactory.PrepareElevStageAsync(model.AvailableParentStages, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available stageDetails
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetails, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available corporates
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // The same employee list fills four role dropdowns: technicians, storekeepers,
            // accountants and installation engineers. Each gets the localized empty-item text as
            // its first entry.
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians, true,
               await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableStoreKeepers, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableAccountants, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableInstallationEngineers, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // Contracts and elevators also get the empty-item text, as the other lists above do.
            await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // When excludeProperties is true, the Locales list is left as the caller set it.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Prepare paged elevStage materials requisition detail list model
        /// </summary>
        /// <param name="searchModel">ElevStage materials requisition detail search model</param>
        /// <param name="elevStageMaterialsRequisition">ElevStage materials requisition</param>
        /// <returns>ElevStage materials requisition detail list model</returns>
        public virtual async Task<ElevStageMaterialsRequisitionDetailListModel> PrepareElevStageMaterialsRequisitionDetailListModelAsync(ElevStageMaterialsRequisitionDetailSearchModel searchModel,
            elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Both the search model and the requisition are required, and a null for either
            // throws.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevStageMaterialsRequisition == null)
                throw new ArgumentNullException(nameof(elevStageMaterialsRequisition));

            // Loads all lines of the requisition by its Id and pages them in memory using the
            // grid's Page and PageSize.
            var elevStageMaterialsRequisitionDetails = (await _elevStageMaterialsRequisitionDetailService
                .GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(elevStageMaterialsRequisition.Id))
                .ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevStageMaterialsRequisitionDetailListModel().PrepareToGridAsync(searchModel, elevStageMaterialsRequisitionDetails, () =>
            {
                return elevStageMaterialsRequisitionDetails.SelectAwait(async elevStageMaterialsRequisitionDetail =>
                {
                    //fill in model values from the entity
                    var model = elevStageMaterialsRequisitionDetail.ToModel<ElevStageMaterialsRequisitionDetailModel>();

                    // ProductName is null when the line's product can no longer be found.
                    model.ProductName = (await _productService.GetProductByIdAsync(model.ProductId))?.Name;

                    // The line total is computed for display and not read from the entity. For
                    // example, Quantity 4 at UnitPrice 12.5 gives 50.
                    model.Total = model.Quantity * model.UnitPrice;                   

                    // FromStore is true only when the product currently has stock above zero. The
                    // check loads the product again, separately from the name lookup above.
                    model.FromStore = (await CheckProductInStoreAsync(elevStageMaterialsRequisitionDetail.ProductId));

                    return model;
                });
            });

            // Returns the grid model holding the mapped lines of the requested page and the
            // requisition's total line count.
            return model;
        }

        #endregion
    }
}
