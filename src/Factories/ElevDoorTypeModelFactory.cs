/*
 * Builds the admin view models for elev door types and for the products linked to them. Search
 * models receive grid page sizes. List methods page through the elev door type service or the
 * product service and project each entity into a row model. The edit model is filled from the
 * entity with per-language values and carries a nested product search model tied to the record's
 * Id. Product rows are flagged as coming from the warehouse or from outside, based on stock. A
 * separate popup search with category, manufacturer, store, vendor and type filters is used for
 * picking products to add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class ElevDoorTypeModelFactory : IElevDoorTypeModelFactory
    {
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IProductService _productService;
        private readonly IUrlRecordService _urlRecordService;

        public ElevDoorTypeModelFactory(IUrlRecordService urlRecordService,
            IElevAdminModelFactory elevAdminModelFactory,
            IBaseAdminModelFactory baseAdminModelFactory,
            IProductService productService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevDoorTypeService elevDoorTypeService,
            IHtmlFormatter htmlFormatter)
        {
            _urlRecordService = urlRecordService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _baseAdminModelFactory = baseAdminModelFactory;
            _productService = productService;
            _htmlFormatter = htmlFormatter;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevDoorTypeService = elevDoorTypeService;
        }

        /// <summary>
        /// Ties the nested product grid to one elev door type by copying its Id into the search
        /// model, and sets the default grid page size. Both arguments are required, and a null one
        /// throws ArgumentNullException. PrepareElevDoorTypeModelAsync calls this so that the
        /// product tab of an existing record pages only through that record's links.
        /// </summary>
        protected virtual ElevDoorTypeProductSearchModel PrepareElevDoorTypeProductSearchModel(
            ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevDoorType == null)
                throw new ArgumentNullException(nameof(elevDoorType));

            searchModel.ElevDoorTypeId = elevDoorType.Id;

            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Returns true only when the product exists and its total stock quantity is above zero. A
        /// missing product, or a quantity of 0 or below, gives false. The product list calls this
        /// for each row to set FromWarehouse.
        /// </summary>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            var product = await _productService.GetProductByIdAsync(productId);
            return product != null && await _productService.GetTotalStockQuantityAsync(product) > 0;
        }

        #region Elev Door Type

        /// <summary>
        /// Prepare elev door type search model
        /// </summary>
        /// <param name="searchModel">Elev door type search model</param>
        /// <returns>Elev door type search model</returns>
        public virtual Task<ElevDoorTypeSearchModel> PrepareElevDoorTypeSearchModelAsync(
            ElevDoorTypeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            searchModel.SetGridPageSize();

            // Nothing here is awaited, so the prepared model is wrapped in a completed task to fit
            // the async signature.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev door type list model
        /// </summary>
        /// <param name="searchModel">Elev door type search model</param>
        /// <returns>Elev door type list model</returns>
        public virtual async Task<ElevDoorTypeListModel> PrepareElevDoorTypeListModelAsync(
            ElevDoorTypeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Grid pages are 1-based, while the service takes a 0-based page index. For example,
            // Page 3 with PageSize 10 asks for pageIndex 2, which is rows 21 to 30.
            var elevDoorTypees = await _elevDoorTypeService.GetAllElevDoorTypesAsync(pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            // The paged result supplies the paging data for the grid response, and the delegate
            // supplies the row models.
            var model = new ElevDoorTypeListModel().PrepareToGrid(searchModel, elevDoorTypees, () =>
            {
                return elevDoorTypees.Select(elevDoorType =>
                {
                    var elevDoorTypeModel = elevDoorType.ToModel<ElevDoorTypeModel>();

                    // Name and description go through the HTML formatter with the same option set,
                    // only the second flag on, so grid cells show formatted text rather than the
                    // stored value.
                    elevDoorTypeModel.Name =
                        _htmlFormatter.FormatText(elevDoorType.Name, false, true, false, false, false, false);
                    elevDoorTypeModel.FullDescription = _htmlFormatter.FormatText(elevDoorType.FullDescription, false,
                        true, false, false, false, false);

                    return elevDoorTypeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev door type model
        /// </summary>
        /// <param name="elevDoorType"> Elev door type</param>
        /// <param name="model">Elev door type model</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev door type model</returns>
        public virtual async Task<ElevDoorTypeModel> PrepareElevDoorTypeModelAsync(
            ElevDoorTypeModel model, elev_door_type elevDoorType, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so the locale models are then prepared without
            // any values copied from an entity.
            Func<ElevDoorTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevDoorType != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model passed in is kept as it is, so values already on it are not
                    // overwritten from the stored entity.
                    model = elevDoorType.ToModel<ElevDoorTypeModel>();
                }

                //prepare nested search model
                PrepareElevDoorTypeProductSearchModel(model.ElevDoorTypeProductSearchModel, elevDoorType);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two trailing false arguments ask only for the value stored for that
                    // language, with no fallback to the default value, so untranslated locale
                    // fields stay empty in the editor.
                    locale.Name =
                        await _localizationService.GetLocalizedAsync(elevDoorType, entity => entity.Name, languageId,
                            false, false);
                    locale.FullDescription =
                        await _localizationService.GetLocalizedAsync(elevDoorType, entity => entity.FullDescription,
                            languageId, false, false);
                };
            }

            // When excludeProperties is set, any Locales already on the model are left untouched.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        #endregion

        #region ElevDoorType product

        /// <summary>
        ///  Prepare paged elev door type product list model
        /// </summary>
        /// <param name="searchModel">ElevDoorTypeProductSearch model</param>
        /// <param name="elevDoorType">Elev door type</param>
        /// <returns>ElevDoorTypeProductList model</returns>
        public virtual async Task<ElevDoorTypeProductListModel> PrepareElevDoorTypeProductListModelAsync(
            ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevDoorType == null)
                throw new ArgumentNullException(nameof(elevDoorType));

            // Only the link records for this elev door type are fetched, paged like the main grid,
            // with the 1-based Page turned into a 0-based index.
            var productElevDoorTypes =
                await _elevDoorTypeService.GetProductElevDoorTypesByElevDoorTypeIdAsync(
                    elevDoorType.Id,
                    searchModel.Page - 1,
                    searchModel.PageSize);

            var model = await new ElevDoorTypeProductListModel().PrepareToGridAsync(searchModel, productElevDoorTypes,
                () =>
                {
                    // SelectAwait runs the async projection for each link row. Each row loads its
                    // product once for the name and once more inside CheckProductInStoreAsync.
                    return productElevDoorTypes.SelectAwait(async productElevDoorType =>
                    {
                        //fill in model values from the entity
                        var elevDoorTypeProductModel = productElevDoorType.ToModel<ProductElevDoorTypeModel>();

                        // A link whose product is not found gets a null name rather than throwing.
                        elevDoorTypeProductModel.ProductName =
                            (await _productService.GetProductByIdAsync(productElevDoorType.ProductId))?.Name;
                        elevDoorTypeProductModel.FromWarehouse =
                            await CheckProductInStoreAsync(productElevDoorType.ProductId);
                        // FromOutside is always the opposite of FromWarehouse. A product with
                        // stock 5 counts as from the warehouse, while stock 0 or a missing product
                        // counts as from outside.
                        elevDoorTypeProductModel.FromOutside = !elevDoorTypeProductModel.FromWarehouse;

                        return elevDoorTypeProductModel;
                    });
                });

            return model;
        }

        /// <summary>
        /// Prepare product search model to add to the elev door type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elev door type</param>
        /// <returns>Product search model to add to the elev door type</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductToElevDoorTypeSearchModelAsync(
            AddProductSearchModel searchModel)
        {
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

            // The popup grid uses its own page-size setting instead of the normal grid one.
            searchModel.SetPopupGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged product list model to add to the elev door type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elev door type</param>
        /// <returns>Product list model to add to the elev door type</returns>
        public virtual async Task<AddProductListModel> PrepareAddProductToElevDoorTypeListModelAsync(
            AddProductSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get products
            var products = await _productService.SearchProductsAsync(showHidden: true,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0
                    ? (ProductType?)searchModel.SearchProductTypeId
                    : null,
                keywords: searchModel.SearchProductName,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new AddProductListModel().PrepareToGridAsync(searchModel, products, () =>
            {
                return products.SelectAwait(async product =>
                {
                    //fill in model values from the entity
                    var productModel = product.ToModel<ProductModel>();
                    // Each row also gets its SEO name, looked up with language id 0.
                    productModel.SeName = await _urlRecordService.GetSeNameAsync(product, 0, true, false);

                    return productModel;
                });
            });

            return model;
        }

        #endregion
    }
}
