/*
 * Builds admin view models for elev stop type records and for the products linked to them. The
 * list and edit paths match the stop reason factory. A page of entities is fetched with a 0-based
 * index, mapped with ToModel and given formatted text, and the edit model gets per-language values
 * plus a nested product search model keyed to the record's Id. Linked products come from
 * IElevStopTypeService as product links. Each row gets the product name and a stock check through
 * IProductService, which decides whether it is marked FromWarehouse or FromOutside. A separate
 * pair of methods prepares the add-product popup, filling its dropdowns and then searching the
 * catalog with the chosen filters.
 */
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public class ElevStopTypeModelFactory : IElevStopTypeModelFactory
{
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevStopTypeService _elevStopTypeService;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IProductService _productService;
    private readonly IUrlRecordService _urlRecordService;
    public ElevStopTypeModelFactory(IUrlRecordService urlRecordService,
        IElevAdminModelFactory elevAdminModelFactory,
        IBaseAdminModelFactory baseAdminModelFactory,
        IProductService productService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevStopTypeService elevStopTypeService, IHtmlFormatter htmlFormatter)
    {
        _urlRecordService = urlRecordService;
        _elevAdminModelFactory = elevAdminModelFactory;
        _baseAdminModelFactory = baseAdminModelFactory;
        _productService = productService;
        _htmlFormatter = htmlFormatter;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevStopTypeService = elevStopTypeService;
    }
    /// <summary>
    /// Ties the nested product grid to its parent by copying the type's Id into the search model;
    /// both arguments are required and null throws.
    /// </summary>
    protected virtual ElevStopTypeProductSearchModel PrepareElevStopTypeProductSearchModel(ElevStopTypeProductSearchModel searchModel, elev_stop_type elevStopType)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStopType == null)
            throw new ArgumentNullException(nameof(elevStopType));

        searchModel.ElevStopTypeId = elevStopType.Id;

        //prepare grid
        searchModel.SetGridPageSize();

        return searchModel;
    }
    /// <summary>
    /// A product counts as in store when its total stock quantity is above zero; an id that no
    /// longer resolves counts as not in store. Example: stock 0 or -2 gives false, stock 3 gives
    /// true.
    /// </summary>
    protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
    {
        var product = await _productService.GetProductByIdAsync(productId);
        if (product == null)
            return false;
        var productQuantity = await _productService.GetTotalStockQuantityAsync(product);
        return productQuantity > 0;
    }
    /// <summary>
    /// Only sets the grid page size; the caller's instance comes back in a completed task.
    /// </summary>
    public virtual Task<ElevStopTypeSearchModel> PrepareElevStopTypeSearchModelAsync(ElevStopTypeSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }
    /// <summary>
    /// Page 2 with PageSize 15 asks the service for index 1, that is rows 16 to 30, and
    /// PrepareToGrid combines those rows with the paging data of the search model.
    /// </summary>
    public virtual async Task<ElevStopTypeListModel> PrepareElevStopTypeListModelAsync(ElevStopTypeSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elev stop types
        var elevStopTypees = await _elevStopTypeService.GetAllElevStopTypesAsync(page:searchModel.Page - 1,
            pageSize:searchModel.PageSize);

        //prepare list model
        return new ElevStopTypeListModel().PrepareToGrid(searchModel, elevStopTypees, () =>
        {
            // Each entity becomes a new model whose Name and FullDescription are replaced by
            // formatter output with identical flags; the mapping is deferred until the sequence is
            // enumerated.
            return elevStopTypees.Select(elevStopType =>
            {
                //fill in model values from the entity
                var model = elevStopType.ToModel<ElevStopTypeModel>();

                //format text values
                model.Name = _htmlFormatter.FormatText(elevStopType.Name, false, true, false, false, false, false);
                model.FullDescription = _htmlFormatter.FormatText(elevStopType.FullDescription, false, true, false, false, false, false);
                return model;
            });
        });
    }
    public virtual async Task<ElevStopTypeModel> PrepareElevStopTypeModelAsync(ElevStopTypeModel model,
        elev_stop_type elevStopType, bool excludeProperties = false)
    {
        // Left null for a new record, where there is no entity to read translations from.
        Func<ElevStopTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevStopType != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // Only a missing model is rebuilt from the entity; the nested product search model
                // is then prepared on whichever model is used, so it carries this record's Id.
                model = elevStopType.ToModel<ElevStopTypeModel>();
            }
            //prepare nested product search model
            PrepareElevStopTypeProductSearchModel(model.ElevStopTypeProductSearchModel, elevStopType);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Reads only the translation stored for languageId, with no fallback to the
                // entity's own Name or FullDescription.
                locale.Name = await _localizationService.GetLocalizedAsync(elevStopType, entity => entity.Name, languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevStopType, entity => entity.FullDescription, languageId, false, false);
                
            };
        }

        // With excludeProperties true the Locales already on the model are kept and no
        // per-language lookups run.
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }
    /// <summary>
    /// Fetches one page of product links for the given type, using the same 1-based page to 0-based
    /// index shift as the other lists; both arguments are required.
    /// </summary>
    public virtual async Task<ElevStopTypeProductListModel> PrepareElevStopTypeProductListModelAsync(ElevStopTypeProductSearchModel searchModel, elev_stop_type elevStopType)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStopType == null)
            throw new ArgumentNullException(nameof(elevStopType));

        //get Elevstop type product results
        var productElevStopTypes = await _elevStopTypeService.GetProductElevStopTypesByElevStopTypeIdAsync(
            elevStopTypeId:elevStopType.Id,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = await new ElevStopTypeProductListModel().PrepareToGridAsync(searchModel, productElevStopTypes, () =>
        {
            // SelectAwait yields an async sequence, which is why PrepareToGridAsync is used here;
            // each row costs one product lookup for the name plus another lookup and a stock query
            // inside CheckProductInStoreAsync.
            return productElevStopTypes.SelectAwait(async (productElevStopType) =>
            {
                var elevStopTypeProductModel = productElevStopType.ToModel<ElevStopTypeProductModel>();
                // A link whose product no longer exists gets a null name rather than an error.
                elevStopTypeProductModel.ProductName = (await _productService.GetProductByIdAsync(productElevStopType.ProductId))?.Name;
                // Stock decides the source: total stock 5 marks the row FromWarehouse, while stock
                // 0 or a missing product leaves it false.
                elevStopTypeProductModel.FromWarehouse = await CheckProductInStoreAsync(productElevStopType.ProductId);
                
                // The two flags are set as opposites, so exactly one of them is true on each row.
                elevStopTypeProductModel.FromOutside = !elevStopTypeProductModel.FromWarehouse;
                return elevStopTypeProductModel;
            });
        });

        return model;
    }
    /// <summary>
    /// Fills the popup's category, manufacturer, store, vendor and product type lists, then uses
    /// the popup grid page size rather than the standard grid size.
    /// </summary>
    public virtual async Task<AddProductSearchModel> PrepareAddProductToElevStopTypeSearchModelAsync(AddProductSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare available categories, manufacturers and stores  

        await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories, true);
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers, true);
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores, true);
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
        await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        return searchModel;
    }
    /// <summary>
    /// Every popup filter is forwarded to the catalog search, and showHidden true also returns
    /// unpublished products; a product type id of 0 is sent as null, so no type filter applies.
    /// </summary>
    public virtual async Task<AddProductListModel> PrepareAddProductToElevStopTypeListModelAsync(AddProductSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get products
        var products = await _productService.SearchProductsAsync(
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize,
            categoryIds: new List<int> { searchModel.SearchCategoryId },
            manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
            storeId: searchModel.SearchStoreId,
            vendorId: searchModel.SearchVendorId,
            productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
            keywords: searchModel.SearchProductName,
            showHidden: true);

        //prepare grid model
        var model = await new AddProductListModel().PrepareToGridAsync(searchModel, products, () =>
        {
            // Each row maps the product and resolves its search-engine name for language 0, with
            // the default-value fallback switched on.
            return products.SelectAwait(async product =>
            {
                var productModel = product.ToModel<ProductModel>();
                productModel.SeName = await _urlRecordService.GetSeNameAsync(product, 0, true, false);

                return productModel;
            });
        });

        return model;
    }
}
