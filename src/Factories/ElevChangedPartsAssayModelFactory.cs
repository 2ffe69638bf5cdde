/*
 * Prepares the admin view models for changed-parts assay records and their detail lines. The assay
 * list and the detail list both fetch their rows unpaged from the services, page them in memory
 * with ToPagedList, and then enrich each row on the page with async lookups: status report title
 * and corporation name for assays, product name and a computed total for details. The edit-model
 * method stamps the assay id onto the nested detail search model so detail-grid requests are
 * filtered by it, and it fills the corporation and status report dropdowns and the locales. A
 * separate pair of methods builds a product search popup: filter dropdowns first, then a page of
 * catalog products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elevChangedPartsAssay model factory implementation
    /// </summary>
    public class ElevChangedPartsAssayModelFactory : IElevChangedPartsAssayModelFactory
    {
        #region Fields

        private readonly IElevChangedPartsAssayService _elevChangedPartsAssayService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevStatusReportService _elevStatusReportService;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevChangedPartsAssayDetailService _elevChangedPartsAssayDetailService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevChangedPartsAssayModelFactory(
            IElevCorporationService elevCorporationService,
            IElevStatusReportService elevStatusReportService,
            IProductService productService,
            IElevChangedPartsAssayService elevChangedPartsAssayService,
            IElevAdminModelFactory elevAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevChangedPartsAssayDetailService elevChangedPartsAssayDetailService
        )
        {
            _elevCorporationService = elevCorporationService;
            _elevStatusReportService = elevStatusReportService;
            _productService = productService;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevChangedPartsAssayService = elevChangedPartsAssayService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevChangedPartsAssayDetailService = elevChangedPartsAssayDetailService;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Prepare elevChangedPartsAssay details search model
        /// </summary>
        /// <param name="searchModel">ElevChangedPartsAssay details search model</param>
        /// <param name="elevChangedPartsAssay">ElevChangedPartsAssay</param>
        /// <returns>ElevChangedPartsAssay details search model</returns>
        protected virtual ElevChangedPartsAssayDetailSearchModel PrepareElevChangedPartsAssayDetailSearchModel(ElevChangedPartsAssayDetailSearchModel searchModel,
            elev_changed_parts_assay elevChangedPartsAssay)
        {
            // Both arguments are required; the assay's Id copied below is what ties later
            // detail-grid requests to this one assay.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevChangedPartsAssay == null)
                throw new ArgumentNullException(nameof(elevChangedPartsAssay));

            searchModel.ElevChangedPartsAssayId = elevChangedPartsAssay.Id;

            searchModel.SetGridPageSize();

            return searchModel;
        }

        #endregion

        #region AddProductToElevChangedPartsAssaySearchModel

        /// <summary>
        /// Prepare product search model to add to the changed parts assay
        /// </summary>
        /// <param name="searchModel">Product search model</param>
        /// <returns>Product search model to add to the changed parts assay</returns>
        public virtual async Task<AddProductToElevChangedPartsAssaySearchModel> PrepareAddProductToElevChangedPartsAssaySearchModelAsync(AddProductToElevChangedPartsAssaySearchModel searchModel)
        {
            // Each call below fills one filter dropdown of the popup with catalog options; the
            // chosen values come back as SearchCategoryId, SearchManufacturerId and so on for the
            // list method.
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

            // The popup variant of the page-size setting is applied here, unlike the other search
            // models in this class.
            searchModel.SetPopupGridPageSize();

            return searchModel;
        }


        /// <summary>
        /// Prepare paged product list model
        /// </summary>
        /// <param name="searchModel">product search model</param>
        /// <returns>Product list model</returns>
        public virtual async Task<AddProductToElevChangedPartsAssayListModel> PrepareAddProductToElevChangedPartsAssayListModelAsync(AddProductToElevChangedPartsAssaySearchModel searchModel)
        {
            // Filter ids are passed as sent. A product type of 0 means no type filter and becomes
            // null, while a positive value such as 5 is cast to ProductType. Page is 1-based, so
            // Page 1 maps to pageIndex 0, and showHidden true includes unpublished products.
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
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductToElevChangedPartsAssayListModel().PrepareToGrid(searchModel, products, () =>
            {
                // Only the current page of products is mapped to the standard admin ProductModel;
                // paging totals come from the paged product list.
                return products.Select(product => product.ToModel<Web.Areas.Admin.Models.Catalog.ProductModel>());
            });

            return model;
        }

        #endregion


        #region HomeDirectory


        #region search elevChangedPartsAssay
        /// <summary>
        /// Prepare elevChangedPartsAssay search model
        /// </summary>
        /// <param name="searchModel">ElevChangedPartsAssay search model</param>
        /// <returns>ElevChangedPartsAssay search model</returns>
        public virtual Task<ElevChangedPartsAssaySearchModel> PrepareElevChangedPartsAssaySearchModelAsync(ElevChangedPartsAssaySearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elevChangedPartsAssay list model
        /// </summary>
        /// <param name="searchModel">ElevChangedPartsAssay search model</param>
        /// <returns>ElevChangedPartsAssay list model</returns>
        public virtual async Task<ElevChangedPartsAssayListModel> PrepareElevChangedPartsAssayListModelAsync(ElevChangedPartsAssaySearchModel searchModel)
        {
            // Requesting pageSize int.MaxValue pulls every assay that matches the CustomerApproved
            // and SearchTitle filters, and ToPagedList then cuts the requested page in memory:
            // with 40 matches, Page 2 and PageSize 15 yields rows 16 to 30 with a total of 40.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elevChangedPartsAssay
            var elevChangedPartsAssays = (await _elevChangedPartsAssayService.GetAllElevChangedPartsAssaysAsync(approved: searchModel.CustomerApproved, pageSize: int.MaxValue, title: searchModel.SearchTitle)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevChangedPartsAssayListModel().PrepareToGridAsync(searchModel, elevChangedPartsAssays, () =>
            {
                // SelectAwait maps each row on the current page asynchronously, running two
                // lookups per row.
                return elevChangedPartsAssays.SelectAwait(async elevChangedPartsAssay =>
                {
                    //fill in model values from the entity
                    var elevChangedPartsAssayModel = elevChangedPartsAssay.ToModel<ElevChangedPartsAssayModel>();

                    // A status report id with no match leaves StatusReportName null through the
                    // null-conditional operator instead of throwing.
                    elevChangedPartsAssayModel.StatusReportName = (await _elevStatusReportService.GetElevStatusReportByIdAsync(elevChangedPartsAssayModel.ElevStatusReportId))?.Title;
                    // A null CorporateId is passed to the lookup as 0; whenever the lookup returns
                    // null, CorporateName stays null.
                    elevChangedPartsAssayModel.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevChangedPartsAssay.CorporateId ?? 0))?.Name;

                    return elevChangedPartsAssayModel;
                });
            });

            return model;
        }
        #endregion


        #region Update ElevChangedPartsAssay

        /// <summary>
        /// Prepare elevChangedPartsAssay model
        /// </summary>
        /// <param name="model">ElevChangedPartsAssay model</param>
        /// <param name="elevChangedPartsAssay">ElevChangedPartsAssay</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevChangedPartsAssay model</returns>
        public virtual async Task<ElevChangedPartsAssayModel> PrepareElevChangedPartsAssayModelAsync(ElevChangedPartsAssayModel model,
            elev_changed_parts_assay elevChangedPartsAssay, bool excludeProperties = false)
        {
            // Remains null for a new record, so locales are built without loading any stored Title
            // translations.
            Func<ElevChangedPartsAssayLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevChangedPartsAssay != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model the caller already has is kept as is; the entity is mapped only when
                    // model is null.
                    model = elevChangedPartsAssay.ToModel<ElevChangedPartsAssayModel>();
                }

                // Runs only for an existing record because it needs the entity's Id. It fills the
                // nested detail search model in place, so the return value is not used.
                PrepareElevChangedPartsAssayDetailSearchModel(model.ElevChangedPartsAssayDetailSearchModel, elevChangedPartsAssay);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Both false arguments disable the fallback to the default language, so an
                    // untranslated Title stays empty.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevChangedPartsAssay, entity => entity.Title, languageId, false, false);
                };

            }

            // The corporation and status report dropdowns are filled for new and existing records
            // alike, whether or not excludeProperties is set; each call is passed true and the
            // localized empty-item text.
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            await _elevAdminModelFactory.PrepareElevStatusReportAsync(model.AvailableStatusReports, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // With excludeProperties true the model keeps its current Locales; otherwise one entry
            // per language is built, with the callback above run for each.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }
        #endregion
        #endregion


        #region ChangedPartsAssayDetail

        #region Search ChangedPartsAssayDetail
        /// <summary>
        /// Prepare paged elevChangedPartsAssayDetail list model
        /// </summary>
        /// <param name="searchModel">ElevChangedPartsAssayDetail search model</param>
        /// <param name="elevChangedPartsAssay">ElevChangedPartsAssay</param>
        /// <returns>ElevChangedPartsAssayDetail list model</returns>
        public virtual async Task<ElevChangedPartsAssayDetailListModel> PrepareElevChangedPartsAssayDetailListModelAsync(ElevChangedPartsAssayDetailSearchModel searchModel, elev_changed_parts_assay elevChangedPartsAssay)
        {
            // Details are fetched for this assay's Id and paged in memory by ToPagedList, so the
            // grid's Page and PageSize only choose which loaded rows get mapped.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevChangedPartsAssay == null)
                throw new ArgumentNullException(nameof(elevChangedPartsAssay));

            //get elevChangedPartsAssayDetail
            var elevChangedPartsAssayDetails = (await _elevChangedPartsAssayDetailService
                .GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(elevChangedPartsAssay.Id))
                .ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevChangedPartsAssayDetailListModel().PrepareToGridAsync(searchModel, elevChangedPartsAssayDetails, () =>
            {
                return elevChangedPartsAssayDetails.SelectAwait(async elevChangedPartsAssayDetail =>
                {
                    //fill in model values from the entity
                    var model = elevChangedPartsAssayDetail.ToModel<ElevChangedPartsAssayDetailModel>();

                    // The product name is looked up per row; a ProductId with no matching product
                    // leaves ProductName null.
                    model.ProductName = (await _productService.GetProductByIdAsync(model.ProductId))?.Name;
                    // Total is computed here for display, not read from storage: Quantity 3 at
                    // UnitPrice 12.50 gives 37.50.
                    model.Total = model.Quantity * model.UnitPrice;

                    return model;
                });
            });

            return model;
        }


        #endregion
        #endregion
    }
}
