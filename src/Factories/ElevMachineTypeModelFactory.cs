/*
 * Prepares admin view models for elev_machine_type records, each linked to a catalog product by
 * ProductId. The grid list pages entities from IElevMachineTypeService, filtered by the search
 * title, and looks up each row's product to show its name. The edit model gets the same product
 * name plus Locales built from the stored per-language Name and Description. A separate method
 * fills the category, manufacturer, store, vendor and product-type lists and the popup paging of
 * an AddProductSearchModel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public class ElevMachineTypeModelFactory : IElevMachineTypeModelFactory
{
    #region Fields
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevMachineTypeService _elevMachineTypeService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IAddressService _addressService;
    private readonly ICustomerService _customerService;
    private readonly IProductService _productService;
    private readonly IElevDoorTypeService _elevDoorTypeService;
    #endregion
	#region Ctor
    public ElevMachineTypeModelFactory(IElevDoorTypeService elevDoorTypeService, IProductService productService, IBaseAdminModelFactory baseAdminModelFactory, ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IElevMachineTypeService elevMachineTypeService, IElevAdminModelFactory elevAdminModelFactory, IHtmlFormatter htmlFormatter, IAddressService addressService, ICustomerService customerService)
    {
        _elevDoorTypeService = elevDoorTypeService;
        _productService = productService;
        _customerService = customerService;
        _addressService = addressService;
        _htmlFormatter = htmlFormatter;
        _baseAdminModelFactory = baseAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevMachineTypeService = elevMachineTypeService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }
    #endregion
    #region Methods

    /// <summary>
    /// Only applies grid paging. No service call is made, so a completed task is returned.
    /// </summary>
    public virtual Task<ElevMachineTypeSearchModel> PrepareElevMachineTypeSearchModelAsync(ElevMachineTypeSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
        
        //prepare page parameters
        searchModel.SetGridPageSize();
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Fills each filter list from IBaseAdminModelFactory in turn and uses the popup grid page size
    /// rather than the normal one. A null model throws before anything is loaded.
    /// </summary>
    public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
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
    /// SearchTitle is passed through as the title filter, and the 1-based Page becomes a 0-based
    /// index (Page 4 gives index 3).
    /// </summary>
    public virtual async Task<ElevMachineTypeListModel> PrepareElevMachineTypeListModelAsync(ElevMachineTypeSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get parameters to filter results
        var title = searchModel.SearchTitle;
        //get ElevMachineTypes
        var elevMachineTypees = await _elevMachineTypeService.GetAllElevMachineTypesAsync(
           title: title,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);
        //prepare grid model
        var model = await new ElevMachineTypeListModel().PrepareToGridAsync(searchModel, elevMachineTypees, () =>
        {
            // SelectAwait yields an async sequence, which is why PrepareToGridAsync is awaited
            // here. Each row triggers its own product lookup by ProductId.
            return elevMachineTypees.SelectAwait(async elevMachineType =>
            {
                //fill in model values from the entity
                var elevMachineTypeModel = elevMachineType.ToModel<ElevMachineTypeModel>();

                // The null-conditional leaves ProductName null instead of throwing when no product
                // is found for the id.
                elevMachineTypeModel.ProductName = (await _productService.GetProductByIdAsync(elevMachineType.ProductId))?.Name;

                return elevMachineTypeModel;
            });
        });

        return model;
    }



    /// <summary>
    /// A supplied model is kept rather than remapped from the entity, but ProductName is refreshed
    /// from the entity's ProductId whenever an entity is given. With a null entity, the caller must
    /// pass a model unless excludeProperties is true, because Locales is set on it.
    /// </summary>
    public virtual async Task<ElevMachineTypeModel> PrepareElevMachineTypeModelAsync(ElevMachineTypeModel model, elev_machine_type elevMachineType, bool excludeProperties = false)
    {
        // Remains null for a new record, so locale models are prepared with no stored Name or
        // Description.
        Func<ElevMachineTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevMachineType != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevMachineType.ToModel<ElevMachineTypeModel>();
            }
            // Runs for a passed-in model too, so its ProductName matches the entity's current
            // ProductId. A missing product leaves it null.
            model.ProductName = (await _productService.GetProductByIdAsync(elevMachineType.ProductId))?.Name;

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The false flags return only the value stored for languageId, with no fallback to
                // the default Name or Description, so untranslated fields stay blank.
                locale.Name = await _localizationService.GetLocalizedAsync(elevMachineType, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevMachineType, entity => entity.Description, languageId, false, false);
            };
        }

        if (!excludeProperties)
        {
            // Skipped when excludeProperties is true, which keeps any Locales already on the
            // model.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        }

        return model;
    }
    #endregion
}
