using Microsoft.AspNetCore.Mvc.Rendering;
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
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Builds the admin models for stage types: the paged list, the edit model with translations, the
/// products tied to a stage with their stock status, and the catalog search used to add products.
/// </summary>
public class ElevStageTypeModelFactory : IElevStageTypeModelFactory
{
    #region Fields

    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevStageTypeService _elevStageTypeService;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IProductService _productService;
    private readonly IUrlRecordService _urlRecordService;
    #endregion

    #region Ctor

    public ElevStageTypeModelFactory(IUrlRecordService urlRecordService,
        IElevAdminModelFactory elevAdminModelFactory,
        IBaseAdminModelFactory baseAdminModelFactory,
        IProductService productService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevStageTypeService elevStageTypeService,
        IHtmlFormatter htmlFormatter)
    {
        _urlRecordService = urlRecordService;
        _elevAdminModelFactory = elevAdminModelFactory;
        _baseAdminModelFactory = baseAdminModelFactory;
        _productService = productService;
        _htmlFormatter = htmlFormatter;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevStageTypeService = elevStageTypeService;
        
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare elevStageType product search model
    /// </summary>
    /// <param name="searchModel">ElevStageTypeProduct search model</param>
    /// <param name="elevStageType">ElevStageType</param>
    /// <returns>ElevStageType product search model</returns>
    protected virtual ElevStageTypeProductSearchModel PrepareElevStageTypeProductSearchModel(ElevStageTypeProductSearchModel searchModel,
        elev_stage_type elevStageType)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStageType == null)
            throw new ArgumentNullException(nameof(elevStageType));

        // Ties the nested product grid to this stage type so its data requests load only this
        // stage's products.
        searchModel.ElevStageTypeId = elevStageType.Id;

        //prepare page parameters
        searchModel.SetGridPageSize();

        return searchModel;
    }
    protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
    {
        // The product is looked up by id first and its total stock across warehouses is compared
        // with zero, so a stage row whose product no longer exists depends on how the stock call
        // handles a null product.
        var product = await _productService.GetProductByIdAsync(productId);
        return product != null && await _productService.GetTotalStockQuantityAsync(product) > 0;
    }
    #endregion

    #region Methods


    /// <summary>
    /// Prepare elevStageType search model
    /// </summary>
    /// <param name="searchModel">ElevStageType search model</param>
    /// <returns>ElevStageType search model</returns>
    public virtual Task<ElevStageTypeSearchModel> PrepareElevStageTypeSearchModelAsync(ElevStageTypeSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();


        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elevStageType list model
    /// </summary>
    /// <param name="searchModel">ElevStageType search model</param>
    /// <returns>ElevStageType list model</returns>
    public virtual async Task<ElevStageTypeListModel> PrepareElevStageTypeListModelAsync(ElevStageTypeSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elevStageTypes
        var elevStageTypees = await _elevStageTypeService.GetAllElevStageTypesAsync(
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize
            );

        //prepare grid model
        var model = new ElevStageTypeListModel().PrepareToGrid(searchModel, elevStageTypees, () =>
        {
            // Name and description are passed through the HTML formatter before display in the
            // grid, while the edit model keeps the raw stored text.
            return elevStageTypees.Select(elevStageType =>
            {
                //fill in model values from the entity
                var elevStageTypeModel = elevStageType.ToModel<ElevStageTypeModel>();

                //fill in additional values (not existing in the entity)
                elevStageTypeModel.Name = _htmlFormatter.FormatText(elevStageType.Name, false, true, false, false, false, false);
                elevStageTypeModel.FullDescription = _htmlFormatter.FormatText(elevStageType.FullDescription, false, true, false, false, false, false);

                return elevStageTypeModel;
            });
        });
        return model;
    }

    /// <summary>
    /// Prepare elevStageType model
    /// </summary>
    /// <param name="model">ElevStageType model</param>
    /// <param name="elevStageType">ElevStageType</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevStageType model</returns>
    public virtual async Task<ElevStageTypeModel> PrepareElevStageTypeModelAsync(ElevStageTypeModel model,
        elev_stage_type elevStageType, bool excludeProperties = false)
    {
        // Stays null for a new stage type, so the locale editors are built empty; only an existing
        // entity supplies translated values.
        Func<ElevStageTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevStageType != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // An existing model is reused so posted values survive a redisplay; only a missing
                // model is filled from the entity.
                model = elevStageType.ToModel<ElevStageTypeModel>();
            }

            //prepare nested search model
            PrepareElevStageTypeProductSearchModel(model.ElevStageTypeProductSearchModel, elevStageType);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Both locale reads pass false for the fallback flags, so an untranslated language
                // shows an empty field instead of copying the default text into the editor.
                locale.Name = await _localizationService.GetLocalizedAsync(elevStageType, entity => entity.Name, languageId, false, false);
                
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevStageType, entity => entity.FullDescription, languageId, false, false);
            };
        }

        // When properties are excluded, such as after a failed post, the posted locales are kept
        // as they are and not overwritten from the database.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        return model;
    }

    /// <summary>
    /// Prepare paged elevStageType product list model
    /// </summary>
    /// <param name="searchModel">ElevStageTypeProduct search model</param>
    /// <param name="elevStageType">ElevStageType</param>
    /// <returns>ElevStageType product list model</returns>
    public virtual async Task<ElevStageTypeProductListModel> PrepareElevStageTypeProductListModelAsync(ElevStageTypeProductSearchModel searchModel,
        elev_stage_type elevStageType)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStageType == null)
            throw new ArgumentNullException(nameof(elevStageType));

        //get elevStageType products
        var productElevStageTypes = await _elevStageTypeService.GetProductElevStageTypesByElevStageTypeIdAsync(elevStageType.Id,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = await new ElevStageTypeProductListModel().PrepareToGridAsync(searchModel, productElevStageTypes, () =>
        {
            // The projection is lazy and asynchronous, so the product lookups for each row run
            // only when the grid helper enumerates the page, costing two or three product loads
            // per row.
            return productElevStageTypes.SelectAwait(async productElevStageType => {
                //fill in model values from the entity
                var elevStageTypeProductModel = productElevStageType.ToModel<ProductElevStageTypeModel>();

                //fill in additional values (not existing in the entity)
                elevStageTypeProductModel.ProductName = (await _productService.GetProductByIdAsync(productElevStageType.ProductId))?.Name;
                // A product counts as from the warehouse only when its total stock is above zero;
                // zero or negative stock, or a missing product, marks it as bought outside.
                elevStageTypeProductModel.FromWarehouse = (await CheckProductInStoreAsync(productElevStageType.ProductId));
                // The two flags are kept as exact opposites, so exactly one of them is always true
                // for each row.
                elevStageTypeProductModel.FromOutside = !elevStageTypeProductModel.FromWarehouse;

                return elevStageTypeProductModel;
            });
        });
        return model;
    }

    /// <summary>
    /// Prepare product search model to add to the elevStageType
    /// </summary>
    /// <param name="searchModel">Product search model to add to the elevStageType</param>
    /// <returns>Product search model to add to the elevStageType</returns>
    public virtual async Task<AddProductSearchModel> PrepareAddProductToElevStageTypeSearchModelAsync(AddProductSearchModel searchModel)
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

        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare paged product list model to add to the elevStageType
    /// </summary>
    /// <param name="searchModel">Product search model to add to the elevStageType</param>
    /// <returns>Product list model to add to the elevStageType</returns>
    public virtual async Task<AddProductListModel> PrepareAddProductToElevStageTypeListModelAsync(AddProductSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get products
        var products = await _productService.SearchProductsAsync(
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize,
            categoryIds: new List<int> { searchModel.SearchCategoryId },
            manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
            storeId: searchModel.SearchStoreId,
            vendorId: searchModel.SearchVendorId,
            productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
            keywords: searchModel.SearchProductName);

        //prepare grid model
        var model = await new AddProductListModel().PrepareToGridAsync(searchModel, products, () =>
        {
            return products.SelectAwait(async product => {
                //fill in model values from the entity
                var productModel = product.ToModel<Nop.Web.Areas.Admin.Models.Catalog.ProductModel>();

                //fill in additional values (not existing in the entity)
                productModel.SeName = await _urlRecordService.GetSeNameAsync(product, 0, true, false);

                return productModel;
            });
        });

        return model;
    }

    #endregion
}
