/*
 * Builds the admin view models for general cabin records and the catalog products linked to them.
 * The search-model methods only set page sizes, a parent id or dropdown options. The list-model
 * methods run the real query using the search model's Page and PageSize, then turn each entity
 * into a grid row. Each row is filled in with lookups by id from the product and manufacture-of
 * services. The edit model also gets the manufacture-of options and per-language values of the
 * emergency lighting text.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Areas.Admin.Factories;
using System;
using System.Threading.Tasks;
using System.Linq;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Core.Domain.Catalog;
using System.Collections.Generic;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class ElevGenCabinModelFactory : IElevGenCabinModelFactory
    {
        /// <summary>
        /// The services below are injected once and only read; the factory keeps no other state, so
        /// a single instance gives the same results for the same stored data.
        /// </summary>
        private readonly IElevGenCabinService _elevGenCabinService;
        private readonly Nop.Services.Localization.ILocalizationService _localizationService;
        private readonly Nop.Web.Framework.Factories.ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevGenCabinProductService _elevGenCabinProductService;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly Nop.Services.Catalog.IProductService _productService;
        private readonly IElevManufactureOfService _elevManufactureOfService;

        public ElevGenCabinModelFactory(IElevAdminModelFactory elevAdminModelFactory,
            IElevManufactureOfService elevManufactureOfService,
            IElevGenCabinService elevGenCabinService,
            Nop.Services.Catalog.IProductService productService,
            Nop.Services.Localization.ILocalizationService localizationService,
            Nop.Web.Framework.Factories.ILocalizedModelFactory localizedModelFactory,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevGenCabinProductService elevGenCabinProductService)
        {
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevManufactureOfService = elevManufactureOfService;
            _elevGenCabinService = elevGenCabinService;
            _productService = productService;
            _baseAdminModelFactory = baseAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevGenCabinProductService = elevGenCabinProductService;
        }

        /// <summary>
        /// Links the nested product grid to one cabin by copying the cabin's id into the search
        /// model. It is called from PrepareElevGenCabinModelAsync with the model's own nested
        /// search model. It throws if either argument is null.
        /// </summary>
        protected virtual ElevGenCabinProductSearchModel PrepareElevGenCabinProductSearchModel(ElevGenCabinProductSearchModel searchModel, elev_gen_cabin elevGenCabin)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));
            if (elevGenCabin == null)
                throw new ArgumentNullException(nameof(elevGenCabin));

            searchModel.ElevGenCabinId = elevGenCabin.Id;

            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Fills the category, manufacturer, store, vendor and product type option lists the
        /// add-product filter shows. It uses the popup page size rather than the normal grid size.
        /// </summary>
        public virtual async Task<AddProductToElevGenCabinSearchModel> PrepareAddProductToElevGenCabinSearchModelAsync(AddProductToElevGenCabinSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
            await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

            searchModel.SetPopupGridPageSize();

            return searchModel;
        }

        public virtual async Task<AddProductToElevGenCabinListModel> PrepareAddProductToElevGenCabinListModelAsync(AddProductToElevGenCabinSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Each list always holds exactly one id, the selected one, even when it is 0. What 0
            // does to the filter is decided by SearchProductsAsync.
            var categoryIds = new List<int> { searchModel.SearchCategoryId };
            var manufacturerIds = new List<int> { searchModel.SearchManufacturerId };

            // The grid's Page starts at 1 but the service's pageIndex starts at 0, so Page 3
            // becomes pageIndex 2. The product type is cast only when its id is above 0; 0 or less
            // passes null, so no type filter is applied.
            var products = await _productService.SearchProductsAsync(pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize,
                categoryIds: categoryIds,
                manufacturerIds: manufacturerIds,
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                warehouseId: 0,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                showHidden: true,
                keywords: searchModel.SearchProductName);

            // The row projection maps each found product to the standard admin product model, so
            // the popup grid reuses catalog product columns.
            return new AddProductToElevGenCabinListModel().PrepareToGrid(searchModel, products, () =>
            {
                return products.Select(product => product.ToModel<Web.Areas.Admin.Models.Catalog.ProductModel>());
            });
        }

        /// <summary>
        /// No lookups are needed here, so the page size is set and the model is wrapped in an
        /// already completed task.
        /// </summary>
        public virtual Task<ElevGenCabinSearchModel> PrepareElevGenCabinSearchModelAsync(ElevGenCabinSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        public virtual async Task<ElevGenCabinListModel> PrepareElevGenCabinListModelAsync(ElevGenCabinSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Filtering by title and paging happen in the cabin service. This method only converts
            // the returned page.
            var elevGenCabins = await _elevGenCabinService.GetAllElevGenCabinsAsync(
                title: searchModel.SearchTitle,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize
            );

            var model = await new ElevGenCabinListModel().PrepareToGridAsync(searchModel, elevGenCabins, () =>
            {
                // Each row makes two extra lookups by id. If the product or manufacture-of record
                // is missing, the name fields stay null. InternalSize then reads "Length: ,
                // Width:, Height:", because interpolating a null gives an empty string.
                return elevGenCabins.SelectAwait(async elevGenCabin =>
                {
                    var product = await _productService.GetProductByIdAsync(elevGenCabin.ProductId);
                    var manufactureOf = await _elevManufactureOfService.GetElevManufactureOfByIdAsync(elevGenCabin.ElevManufactureOfId);

                    var model = elevGenCabin.ToModel<ElevGenCabinModel>();
                    model.ProductName = product?.Name;
                    model.ElevManufactureOf = manufactureOf?.FullDescription;
                    model.InternalSize = $"Length: {product?.Length}, Width:{product?.Width}, Height:{product?.Height}";

                    return model;
                });
            });

            return model;
        }

        /// <summary>
        /// When an entity is given and model is null, the model is built from the entity. When a
        /// model is passed in, its values are kept as they are, but the nested product search model
        /// is still linked to the entity. Without an entity, no locale configuration is defined, so
        /// the localized models are built with a null action.
        /// </summary>
        public virtual async Task<ElevGenCabinModel> PrepareElevGenCabinModelAsync(ElevGenCabinModel model,
            elev_gen_cabin elevGenCabin, bool excludeProperties = false)
        {
            Func<ElevGenCabinLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevGenCabin != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    var product = await _productService.GetProductByIdAsync(elevGenCabin.ProductId);
                    var manufactureOf = await _elevManufactureOfService.GetElevManufactureOfByIdAsync(elevGenCabin.ElevManufactureOfId);
                    model = elevGenCabin.ToModel<ElevGenCabinModel>();
                    model.ProductName = product?.Name;
                    model.ElevManufactureOf = manufactureOf?.FullDescription;
                    model.InternalSize = $"Length: {product?.Length}, Width:{product?.Width}, Height:{product?.Height}";
                }

                //prepare nested search model
                PrepareElevGenCabinProductSearchModel(model.ElevGenCabinProductSearchModel, elevGenCabin);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    //fill in model values from the entity
                    locale.EmergencyLighting = await _localizationService.GetLocalizedAsync(elevGenCabin, entity => entity.EmergencyLighting, languageId, false, false);
                };
            }

            // This runs whether or not an entity was given, so the manufacture-of dropdown is
            // filled on both create and edit paths. The null default text means no placeholder
            // item is added.
            await _elevAdminModelFactory.PrepareElevManufactureOfAsync(model.AvailableManufactureOf, defaultItemText: null);

            // Setting excludeProperties to true leaves the current Locales untouched instead of
            // rebuilding them.
            if (!excludeProperties)
            {
                //prepare localized models
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        public virtual async Task<ElevGenCabinProductListModel> PrepareElevGenCabinProductListModelAsync(ElevGenCabinProductSearchModel searchModel, elev_gen_cabin elevGenCabin)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));
            if (elevGenCabin == null)
                throw new ArgumentNullException(nameof(elevGenCabin));

            // All links for the cabin are loaded at once. Paging is then done in memory with the
            // search model's Page and PageSize, not by the query.
            var elevGenCabinProducts = await _elevGenCabinProductService.GetElevGenCabinProductsByElevGenCabinIdAsync(elevGenCabin.Id);

            var data = elevGenCabinProducts.ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevGenCabinProductListModel().PrepareToGridAsync(searchModel, data, () =>
            {
                return data.SelectAwait(async elevGenCabinProduct =>
                {
                    //fill in model values from the entity
                    var model = elevGenCabinProduct.ToModel<ElevGenCabinProductModel>();

                    //fill in additional values (not existing in the entity)
                    var product = await _productService.GetProductByIdAsync(model.ProductId);
                    model.ProductName = product?.Name;
                    model.ProductSku = product?.Sku;

                    return model;
                });
            });

            return model;
        }
    }
}
