/*
 * Builds the admin view models for the plugin's elev_gen_emergency_security records and the
 * catalog products linked to them. It covers search and paged list models for the records, a
 * single record's edit model with per-language name and description, the paged grid of linked
 * products, and a popup search and list for picking catalog products to add. Entities come from
 * the plugin services and IProductService, are converted with ToModel mapping, and are wrapped for
 * grids with PrepareToGrid. When an entity is given, the edit-model path calls the protected
 * helper first, so the nested linked-products search model carries the parent record's id and grid
 * page size.
 */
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
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Each public method fills the model instance it is handed and returns it, or builds one where
/// noted; the factory keeps no state between calls beyond its injected services.
/// </summary>
public class ElevGenEmergencySecurityModelFactory : IElevGenEmergencySecurityModelFactory
{
    #region Fields

    /// <summary>
    /// Every dependency is assigned once in the constructor and only read afterwards, so one
    /// factory instance can serve any number of requests.
    /// </summary>
    private readonly IElevGenEmergencySecurityService _elevGenEmergencySecurityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevGenEmergencySecurityProductService _elevGenEmergencySecurityProductService;
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    public ElevGenEmergencySecurityModelFactory(IElevGenEmergencySecurityService elevGenEmergencySecurityService,
        IProductService productService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IBaseAdminModelFactory baseAdminModelFactory,
        IElevGenEmergencySecurityProductService elevGenEmergencySecurityProductService)
    {
        _elevGenEmergencySecurityService = elevGenEmergencySecurityService;
        _productService = productService;
        _baseAdminModelFactory = baseAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevGenEmergencySecurityProductService = elevGenEmergencySecurityProductService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare ElevGenEmergencySecurity product search model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity product search model</param>
    /// <param name="elevGenEmergencySecurity">ElevGenEmergencySecurity</param>
    /// <returns>ElevGenEmergencySecurity product search model</returns>
    protected virtual ElevGenEmergencySecurityProductSearchModel PrepareElevGenEmergencySecurityProductSearchModel(
        ElevGenEmergencySecurityProductSearchModel searchModel,
        elev_gen_emergency_security elevGenEmergencySecurity)
    {
        // Both arguments are required; a null either way throws before the model is touched.
        if (searchModel == null)
            throw new System.ArgumentNullException(nameof(searchModel));

        if (elevGenEmergencySecurity == null)
            throw new System.ArgumentNullException(nameof(elevGenEmergencySecurity));

        // Copying the parent record's Id into the search model lets the later linked-products list
        // request say which record's links to load.
        searchModel.ElevGenEmergencySecurityId = elevGenEmergencySecurity.Id;

        //prepare page parameters
        searchModel.SetGridPageSize();

        return searchModel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare ElevGenEmergencySecurity product search model to add to the ElevGenEmergencySecurity
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity product search model to add to the ElevGenEmergencySecurity</param>
    /// <returns>ElevGenEmergencySecurity product search model to add to the ElevGenEmergencySecurity</returns>
    public virtual async Task<AddProductToElevGenEmergencySecuritySearchModel>
        PrepareAddProductToElevGenEmergencySecuritySearchModelAsync(
            AddProductToElevGenEmergencySecuritySearchModel searchModel)
    {
        // Only the search model is needed; the five dropdown lists it holds are filled in place by
        // the base admin model factory before the popup page size is set.
        if (searchModel == null)
            throw new System.ArgumentNullException(nameof(searchModel));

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

        // The same instance that came in is returned, now with its dropdown lists filled and popup
        // paging applied.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged ElevGenEmergencySecurity product list model to add to the ElevGenEmergencySecurity
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity product search model to add to the ElevGenEmergencySecurity</param>
    /// <returns>ElevGenEmergencySecurity product list model to add to the ElevGenEmergencySecurity</returns>
    public virtual async Task<AddProductToElevGenEmergencySecurityListModel>
        PrepareAddProductToElevGenEmergencySecurityListModelAsync(
            AddProductToElevGenEmergencySecuritySearchModel searchModel)
    {
        // After the null check, Page is treated as 1-based and shifted to the service's 0-based
        // index; for example Page 3 with PageSize 10 asks for index 2. Category and manufacturer
        // ids are always sent as one-item lists, even when the id is 0. Product type is passed
        // only when its id is positive, otherwise null. showHidden is true, so products hidden
        // from the storefront are offered too.
        if (searchModel == null)
            throw new System.ArgumentNullException(nameof(searchModel));

        //get products
        var products = await _productService.SearchProductsAsync(
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize,
            categoryIds: new List<int> { searchModel.SearchCategoryId },
            manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
            storeId: searchModel.SearchStoreId,
            vendorId: searchModel.SearchVendorId,
            productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
            keywords: searchModel.SearchProductName,
            showHidden: true);

        //prepare grid model
        var model = new AddProductToElevGenEmergencySecurityListModel().PrepareToGrid(searchModel, products, () =>
        {
            // PrepareToGrid invokes this lambda to get the rows; only the products on the fetched
            // page are mapped to ProductModel.
            return products.Select(product => product.ToModel<ProductModel>());
        });

        // The list model carries both the mapped rows and the paging totals taken from the paged
        // product result.
        return model;
    }

    /// <summary>
    /// Prepare ElevGenEmergencySecurity search model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity search model</param>
    /// <returns>ElevGenEmergencySecurity search model</returns>
    public virtual Task<ElevGenEmergencySecuritySearchModel> PrepareElevGenEmergencySecuritySearchModelAsync(
        ElevGenEmergencySecuritySearchModel searchModel)
    {
        // Nothing here awaits, so the filled model is wrapped with Task.FromResult to satisfy the
        // async interface.
        if (searchModel == null)
            throw new System.ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged ElevGenEmergencySecurity list model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity search model</param>
    /// <returns>ElevGenEmergencySecurity list model</returns>
    public virtual async Task<ElevGenEmergencySecurityListModel> PrepareElevGenEmergencySecurityListModelAsync(
        ElevGenEmergencySecuritySearchModel searchModel)
    {
        // The record list is filtered by SearchTitle and paged by the service, again converting
        // the 1-based Page to a 0-based index.
        if (searchModel == null)
            throw new System.ArgumentNullException(nameof(searchModel));

        //get ElevGenEmergencySecurity
        var elevGenEmergencySecurities = await _elevGenEmergencySecurityService.GetAllElevGenEmergencySecuritysAsync(
            searchTitle: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare list model
        var model = new ElevGenEmergencySecurityListModel().PrepareToGrid(searchModel, elevGenEmergencySecurities, () =>
        {
            // Each record on the current page becomes one grid row; no extra lookups are made per
            // row.
            return elevGenEmergencySecurities.Select(elevGenEmergencySecurity =>
            {
                // Mapping copies the entity's fields into the admin model through the configured
                // mapper.
                return elevGenEmergencySecurity.ToModel<ElevGenEmergencySecurityModel>();
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare ElevGenEmergencySecurity model
    /// </summary>
    /// <param name="model">ElevGenEmergencySecurity model</param>
    /// <param name="elevGenEmergencySecurity">ElevGenEmergencySecurity</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevGenEmergencySecurity model</returns>
    public virtual async Task<ElevGenEmergencySecurityModel> PrepareElevGenEmergencySecurityModelAsync(
        ElevGenEmergencySecurityModel model, elev_gen_emergency_security elevGenEmergencySecurity,
        bool excludeProperties = false)
    {
        // This callback stays null when no entity is passed, so localized models are then prepared
        // without values from any record.
        System.Func<ElevGenEmergencySecurityLocalizedModel, int, Task> localizedModelConfiguration = null;

        //fill in model values from the entity
        if (elevGenEmergencySecurity != null)
        {
            //whether to fill in some of properties
            if (model == null)
            {
                // A caller-supplied model is kept as is; a new one is mapped from the entity only
                // when the model argument is null.
                model = elevGenEmergencySecurity.ToModel<ElevGenEmergencySecurityModel>();
            }

            //prepare nested search models
            PrepareElevGenEmergencySecurityProductSearchModel(model.ElevGenEmergencySecurityProductSearchModel,
                elevGenEmergencySecurity);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Called once per language by the localized model factory; the two false arguments
                // ask for the stored value for that language without falling back to the entity's
                // default text, so an untranslated language yields an empty field.
                locale.Name = await _localizationService.GetLocalizedAsync(elevGenEmergencySecurity,
                    entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevGenEmergencySecurity,
                    entity => entity.Description, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // When excludeProperties is true the Locales collection is left as it was on the incoming
        // model.
        return model;
    }

    /// <summary>
    /// Prepare paged ElevGenEmergencySecurity product list model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity product search model</param>
    /// <param name="elevGenEmergencySecurity">ElevGenEmergencySecurity</param>
    /// <returns>ElevGenEmergencySecurity product list model</returns>
    public virtual async Task<ElevGenEmergencySecurityProductListModel>
        PrepareElevGenEmergencySecurityProductListModelAsync(ElevGenEmergencySecurityProductSearchModel searchModel,
            elev_gen_emergency_security elevGenEmergencySecurity)
    {
        // Both arguments are required and a null either way throws.
        if (searchModel == null)
            throw new System.ArgumentNullException(nameof(searchModel));

        // The record's Id selects all of its link rows, which ToPagedList then cuts in memory to
        // the page and page size held in searchModel.
        if (elevGenEmergencySecurity == null)
            throw new System.ArgumentNullException(nameof(elevGenEmergencySecurity));

        //get ElevGenEmergencySecurity products
        var elevGenEmergencySecurityProducts =
            (await _elevGenEmergencySecurityProductService.GetElevGenEmergencySecurityProductsByElevGenEmergencySecurityIdAsync(
                elevGenEmergencySecurity.Id)).ToPagedList(searchModel);

        //prepare grid model
        var model = await new ElevGenEmergencySecurityProductListModel().PrepareToGridAsync(searchModel,
            elevGenEmergencySecurityProducts, () =>
            {
                // SelectAwait maps the current page's link rows asynchronously, so each row can
                // await its own product lookup.
                return elevGenEmergencySecurityProducts.SelectAwait(async elevGenEmergencySecurityProduct =>
                {
                    // The mapped link model supplies the ProductId used for the lookup below.
                    var elevGenEmergencySecurityProductModel =
                        elevGenEmergencySecurityProduct.ToModel<ElevGenEmergencySecurityProductModel>();
                    // One product lookup is made per row on the page, so a page of 15 links costs
                    // 15 product queries.
                    var product = await _productService.GetProductByIdAsync(
                        elevGenEmergencySecurityProductModel.ProductId);
                    // If no product matches the stored ProductId, name and sku are left null
                    // instead of failing the whole grid.
                    elevGenEmergencySecurityProductModel.ProductName = product?.Name;
                    elevGenEmergencySecurityProductModel.ProductSku = product?.Sku;

                    // The row returned here is one entry in the grid's data for this page.
                    return elevGenEmergencySecurityProductModel;
                });
            });

        // The grid model carries the enriched rows together with paging totals from the in-memory
        // paged list.
        return model;
    }

    #endregion
}
