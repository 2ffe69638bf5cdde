/*
 * Builds the admin view models for material requests: search forms with their filter dropdowns,
 * paged request lists with related names resolved, the edit model with per-language titles, paged
 * detail rows with product names, totals and stock status, and a product-picker popup. Each method
 * works only through the injected services and keeps no state between calls.
 * PrepareElevMaterialRequestModelAsync stamps the request id onto the nested detail search model,
 * and that same search model is what PrepareElevMaterialRequestDetailListModelAsync later pages
 * through for that request's detail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Services.Common;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Helpers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Turns material request entities and catalog products into grid, form and dropdown models for
    /// the admin area; every lookup goes through the injected services.
    /// </summary>
    public class ElevMaterialRequestModelFactory : IElevMaterialRequestModelFactory
    {
        #region Fields
        /// <summary>
        /// Loads the material request entities that the request list pages through.
        /// </summary>
        private readonly IElevMaterialRequestService _elevMaterialRequestService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        /// <summary>
        /// Supplies the detail rows that belong to a single material request.
        /// </summary>
        private readonly IElevMaterialRequestDetailService _elevMaterialRequestDetailService;
        /// <summary>
        /// Fills the employee, contract, stage detail and elevator dropdown lists used by both the
        /// search form and the edit form.
        /// </summary>
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        /// <summary>
        /// Used for product lookups, stock totals and the product search in the add-product popup.
        /// </summary>
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevContractService _elevContractService;
        private readonly IElevStageTypeService _elevStageTypeService;

        #endregion


        /// <summary>
        /// Only stores the injected services; no argument is checked for null here, so a missing
        /// service fails only when a method uses it.
        /// </summary>
        public ElevMaterialRequestModelFactory(IElevStageTypeService elevStageTypeService,
            IElevGenElevatorService elevGenElevatorService,
            IElevStageDetailService elevStageDetailService,
            IElevContractService elevContractService,
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IElevCorporationService elevCorporationService,
            IProductService productService,
            IElevMaterialRequestService elevMaterialRequestService,
            IElevAdminModelFactory elevAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevMaterialRequestDetailService elevMaterialRequestDetailService)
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
            _elevMaterialRequestService = elevMaterialRequestService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevMaterialRequestDetailService = elevMaterialRequestDetailService;
        }


        #region Utilities
        /// <summary>
        /// Prepare elev material request detail search model
        /// </summary>
        /// <param name="searchModel">Elev material request detail search model</param>
        /// <param name="elevMaterialRequest">Elev material request</param>
        /// <returns>Elev material request detail search model</returns>
        protected virtual ElevMaterialRequestDetailSearchModel PrepareElevMaterialRequestDetailSearchModel(ElevMaterialRequestDetailSearchModel searchModel, elev_material_request elevMaterialRequest)
        {
            // Both arguments are required; a null for either throws before any model field is
            // touched.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaterialRequest == null)
                throw new ArgumentNullException(nameof(elevMaterialRequest));
      
            // Binding the request id here lets the detail grid reload only this request's rows
            // when it later posts the search model back.
            searchModel.ElevMaterialRequestId = elevMaterialRequest.Id;
            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }


        /// <summary>
        /// Check whether the product is in store
        /// </summary>
        /// <param name="productId">Product ID</param>
        /// <returns>True if in the store, otherwise false</returns>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            // A missing product gives false instead of an exception.
            var product = await _productService.GetProductByIdAsync(productId);
            // The short-circuit skips the stock query when the product is null; true needs a total
            // stock above zero, so zero or negative stock both give false.
            return product != null && await _productService.GetTotalStockQuantityAsync(product) > 0;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync
            (AddProductSearchModel searchModel)
        {
            // Fills every filter dropdown of the product-picker popup, then sets the smaller popup
            // page size.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available categories
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

            //prepare available manufacturers
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

            //prepare available stores
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

            //prepare available vendors
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

            //prepare available product types
            await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

            //prepare page parameters
            searchModel.SetPopupGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged add product list model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product list model</returns>
        public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
        {
            // The grid's page numbers start at 1 and the service's page index starts at 0, so page
            // 1 maps to index 0. A product type id of 0 becomes null, which means no type filter.
            // showHidden is true, so unpublished products can also be picked.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get products
            var products = await _productService.SearchProductsAsync(pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                showHidden: true);

            //prepare list model
            var model = new AddProductListModel().PrepareToGrid(searchModel, products, () =>
            {
              // PrepareToGrid runs this projection only over the current page that the search
              // returned.
              return products.Select(product => product.ToModel<ProductModel>());
            });

            return model;
        }
        /// <summary>
        /// Prepare ElevMaterialRequest search model
        /// </summary>
        /// <param name="searchModel">ElevMaterialRequest search model</param>
        /// <returns>ElevMaterialRequest search model</returns>
        public virtual async Task<ElevMaterialRequestSearchModel> PrepareElevMaterialRequestSearchModelAsync
            (ElevMaterialRequestSearchModel searchModel)
        {
            // Fills the stage detail, contract and elevator filter dropdowns before the grid page
            // size is set.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available stage details, contracts and elevators
            await _elevAdminModelFactory
                .PrepareElevStageDetailAsync(searchModel.AvailableStageDetails, true);
            await _elevAdminModelFactory
                .PrepareElevContractAsync(searchModel.AvailableContracts, true);
            await _elevAdminModelFactory
                .PrepareElevGenElevatorAsync(searchModel.AvailableElevGenElevators, true);
            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }
        /// <summary>
        /// Prepare paged ElevMaterialRequest list model
        /// </summary>
        /// <param name="searchModel">ElevMaterialRequest search model</param>
        /// <returns>ElevMaterialRequest list model</returns>
        public virtual async Task<ElevMaterialRequestListModel> PrepareElevMaterialRequestListModelAsync
            (ElevMaterialRequestSearchModel searchModel)
        {
            // The date filters are entered in the current user's time zone and are converted to
            // UTC before they reach the service.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter material requests
            DateTime? createdOnFromValue = searchModel.CreatedOnFrom == null ? null
              : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // One day is added to the end date so that the whole chosen day is included; an end
            // date of the 5th becomes midnight UTC at the start of the 6th.
            DateTime? createdToFromValue = searchModel.CreatedOnTo == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            //get material requests
            var elevMaterialRequests = (await _elevMaterialRequestService.GetAllElevMaterialRequestsAsync(searchModel.SearchStageDetailId, searchModel.SearchContractId, searchModel.SearchElevGenElevatorId, createdOnFromValue, createdToFromValue, searchModel.SearchTitle))
                .ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevMaterialRequestListModel().PrepareToGridAsync(searchModel, elevMaterialRequests, () =>
            {
                //fill in model values from the entity
                return elevMaterialRequests.SelectAwait(async elevMaterialRequest =>
                {
              // The entity's base fields are mapped first, and the related names are then looked
              // up one by one for each row on the page.
              var elevMaterialRequestModel = elevMaterialRequest.ToModel<ElevMaterialRequestModel>();
              // This expects RequestDateUtc to have a value, and stores it shifted from UTC into
              // the current user's local time for display.
              elevMaterialRequestModel.RequestDateUtc=await _dateTimeHelper.ConvertToUserTimeAsync(elevMaterialRequest.RequestDateUtc.Value,DateTimeKind.Utc);
              // ElevGenElevatorId must have a value; if no elevator with that id exists, the name
              // is left null.
              elevMaterialRequestModel.ElevGenElevatorName=(await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevMaterialRequest.ElevGenElevatorId.Value))?.Name;
              // The stage name takes two lookups, first the stage detail and then its stage type,
              // and the type's name is what gets shown.
              var stageDetail=await _elevStageDetailService.GetElevStageDetailByIdAsync(elevMaterialRequest.StageId);
              // The stage type's name is read only when stageDetail was found for this StageId.
              var stageName=(await _elevStageTypeService.GetElevStageTypeByIdAsync(stageDetail.ElevStageTypeId))?.Name;
              elevMaterialRequestModel.StageName=stageName;
              // The contract title is shown and stays null when no contract matches the id.
              elevMaterialRequestModel.ContractName=(await _elevContractService.GetElevContractByIdAsync(elevMaterialRequest.ContractId))?.Title;
              var requester=await _customerService.GetCustomerByIdAsync(elevMaterialRequest.RequesterId);
              // The username is preferred; when it is empty the email is shown, and both are null
              // when no customer matches RequesterId.
              elevMaterialRequestModel.RequesterName=!string.IsNullOrEmpty(requester?.Username)?requester?.Username:requester?.Email;
                     return elevMaterialRequestModel;
                });
            });

            // The list holds only the page chosen by the search model's page and page size.
            return model;
        }



        /// <summary>
        /// Prepare ElevMaterialRequest detail model
        /// </summary>
        /// <param name="model">ElevMaterialRequest detail model</param>
        /// <param name="elevMaterialRequest">ElevMaterialRequest</param>
        /// <param name="excludeProperties">Whether to exclude populating of some model properties from the entity</param>
        /// <returns>ElevMaterialRequest detail model</returns> 
        public virtual async Task<ElevMaterialRequestModel> PrepareElevMaterialRequestModelAsync(ElevMaterialRequestModel model,
            elev_material_request elevMaterialRequest, bool excludeProperties = false)
        {
            //define localized model configuration action
            Func<ElevMaterialRequestLocalizedModel, int, Task> localizedModelConfiguration = null; ;

            //fill in model values from the entity
            if (elevMaterialRequest != null)
            {
                // When a model is passed in, for example one posted back after failed validation,
                // its values are kept and only the lists and locales are rebuilt.
                if (model == null)
                {
                    //fill in model values from the entity
                    model = elevMaterialRequest.ToModel<ElevMaterialRequestModel>();
                    // Here the stored UTC value is copied unchanged, while the list view shifts it
                    // into user time.
                    model.RequestDateUtc=elevMaterialRequest.RequestDateUtc.Value;
                }

                //prepare material request detail search model
                PrepareElevMaterialRequestDetailSearchModel(model.ElevMaterialRequestDetailSearchModel, elevMaterialRequest);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                  // Reads the request title stored for each language; when no entity is passed,
                  // localizedModelConfiguration stays null and the locale entries carry no saved
                  // titles.
                  locale.Title=await _localizationService.GetLocalizedAsync(elevMaterialRequest, entity => entity.Title, languageId, false, false);
                };
            }

            //prepare available requesters, contracts, stage details and elevators
            await _elevAdminModelFactory
                .PrepareEmployeesAsync(model.AvailableRequesters, true,
                  await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            // As with the requester list, each dropdown gets a localized empty item text as its
            // first choice. When both model and entity are null these calls fail on the null
            // model, so the caller must then pass in a new model.
            await _elevAdminModelFactory
  .PrepareElevContractAsync(model.AvailableContracts, true,
    await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory
  .PrepareElevStageDetailAsync(model.AvailableStageDetails, true,
    await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory
  .PrepareElevGenElevatorAsync(model.AvailableElevGenElevators, true,
    await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            // With excludeProperties set to true, the locales already on the passed-in model are
            // left as they are.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // The model returned is either the one passed in or the one mapped from the entity.
            return model;
        }
        /// <summary>
        /// Prepare paged ElevMaterialRequest detail list model
        /// </summary>
        /// <param name="searchModel">ElevMaterialRequest detail search model</param>
        /// <param name="elevMaterialRequest">ElevMaterialRequest</param>
        /// <returns>ElevMaterialRequest detail list model</returns>
        public virtual async Task<ElevMaterialRequestDetailListModel> PrepareElevMaterialRequestDetailListModelAsync(ElevMaterialRequestDetailSearchModel searchModel,
            elev_material_request elevMaterialRequest)
        {
            // The request is needed for its id, because only the detail rows of that request are
            // loaded.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaterialRequest == null)
                throw new ArgumentNullException(nameof(elevMaterialRequest));

            //get ElevMaterialRequest detail
            var elevMaterialRequestDetails = (await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(elevMaterialRequest.Id))
                .ToPagedList(searchModel);

           
            // The rows are paged in memory by the search model, and then each row on the page is
            // projected.
            return await new ElevMaterialRequestDetailListModel().PrepareToGridAsync(searchModel, elevMaterialRequestDetails, () =>
            {
              return elevMaterialRequestDetails.SelectAwait(async elevMaterialRequestDetail=>
                {
                  //fill in model values from the entity
                  var elevMaterialRequestDetailModel = elevMaterialRequestDetail.ToModel<ElevMaterialRequestDetailModel>();
                  // A product that no longer exists leaves ProductName null, but the row is still
                  // listed.
                  var product=await _productService.GetProductByIdAsync(elevMaterialRequestDetailModel.ProductId);
                  elevMaterialRequestDetailModel.ProductName = product?.Name;
                  // The total is computed here and not read from the entity, so 3 units at 12.5
                  // each give a total of 37.5.
                  elevMaterialRequestDetailModel.Total = elevMaterialRequestDetailModel.Quantity * elevMaterialRequestDetailModel.UnitPrice;
                  // ProductId must have a value; FromStore is true only when the product exists
                  // and its total stock is above zero.
                  elevMaterialRequestDetailModel.FromStore = await CheckProductInStoreAsync(elevMaterialRequestDetail.ProductId.Value);
                  return elevMaterialRequestDetailModel;
                });
      
            });
        }
        #endregion
    }
}
