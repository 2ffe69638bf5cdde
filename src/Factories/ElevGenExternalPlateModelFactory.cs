/*
 * Builds the admin-side view models for elev_gen_external_plate records: the search panel, a popup
 * product-search panel, the paged grid rows and the create/edit form. Grid rows and the form are
 * mapped straight from the entity, with the product name added by looking up ProductId. Unlike the
 * door factory, plate text is not HTML-formatted, an existing model's Name and Description are not
 * overwritten, and no door-type dropdown is filled. Per-language locale models cover Name,
 * Description, Type, MainStop and OtherStops.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the ElevGenExternalPlate model factory implementation
    /// </summary>
    public class ElevGenExternalPlateModelFactory : IElevGenExternalPlateModelFactory
    {
        #region Fields

        private readonly Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly Nop.Services.Localization.ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevGenExternalPlateService _elevGenExternalPlateService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly Nop.Services.Html.IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        private readonly Nop.Services.Catalog.IProductService _productService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        #endregion

        #region Ctor

        public ElevGenExternalPlateModelFactory(IElevDoorTypeService elevDoorTypeService,
            Nop.Services.Catalog.IProductService productService,
            Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory baseAdminModelFactory, Nop.Services.Localization.ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IElevGenExternalPlateService elevGenExternalPlateService, IElevAdminModelFactory elevAdminModelFactory, Nop.Services.Html.IHtmlFormatter htmlFormatter, IAddressService addressService, ICustomerService customerService)
        {
            _elevDoorTypeService = elevDoorTypeService;
            _productService = productService;
            _customerService = customerService;
            _addressService = addressService;
            _htmlFormatter = htmlFormatter;
            _baseAdminModelFactory = baseAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevGenExternalPlateService = elevGenExternalPlateService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Prepare ElevGenExternalPlate search model
        /// </summary>
        /// <param name="searchModel">ElevGenExternalPlate search model</param>
        /// <returns>ElevGenExternalPlate search model</returns>
        public virtual Task<ElevGenExternalPlateSearchModel> PrepareElevGenExternalPlateSearchModelAsync(ElevGenExternalPlateSearchModel searchModel)
        {
            // A null search model is rejected at once, before any page parameters are written to
            // it.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            // No async work is done, so the model is returned in an already-completed task.
            return Task.FromResult(searchModel);
        }

         /// <summary>
         /// Prepares the product-picker popup: the shared admin factory fills the category,
         /// manufacturer, store, vendor and product-type dropdowns, and the popup page size is
         /// applied.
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
        /// Prepare paged ElevGenExternalPlate list model
        /// </summary>
        /// <param name="searchModel">ElevGenExternalPlate search model</param>
        /// <returns>ElevGenExternalPlate list model</returns>
        public virtual async Task<ElevGenExternalPlateListModel> PrepareElevGenExternalPlateListModelAsync(ElevGenExternalPlateSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get ElevGenExternalPlates
            var searchTitle = searchModel.SearchTitle;
            // The 1-based grid page is turned into the service's 0-based index: Page 1 with
            // PageSize 10 asks for pageIndex 0, the first ten plates.
            var elevGenExternalPlatees = await _elevGenExternalPlateService.GetAllElevGenExternalPlatesAsync(searchTitle,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            // PrepareToGridAsync reads the paging totals from the paged list and calls the lambda
            // for the row models.
            var model = await new ElevGenExternalPlateListModel().PrepareToGridAsync(searchModel, elevGenExternalPlatees, () =>
            {
                // Each plate is mapped in turn, and each row costs one product lookup.
                return elevGenExternalPlatees.SelectAwait(async elevGenExternalPlate =>
                {
                    //fill in model values from the entity
                    var elevGenExternalPlateModel = elevGenExternalPlate.ToModel<ElevGenExternalPlateModel>();

                    //fill in additional values (not existing in the entity)
                    elevGenExternalPlateModel.ProductName = (await _productService.GetProductByIdAsync(elevGenExternalPlate.ProductId))?.Name;

                    // Name and Description come from the mapping unchanged, with no HTML
                    // formatting, unlike the door grid.
                    return elevGenExternalPlateModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevGenExternalPlate model
        /// </summary>
        /// <param name="model">ElevGenExternalPlate model</param>
        /// <param name="elevGenExternalPlate">ElevGenExternalPlate</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevGenExternalPlate model</returns>
        public virtual async Task<ElevGenExternalPlateModel> PrepareElevGenExternalPlateModelAsync(ElevGenExternalPlateModel model, elev_gen_external_plate elevGenExternalPlate, bool excludeProperties = false)
        {
            // This stays null when no entity is passed, so locale models for a new plate carry no
            // stored translations.
            Func<ElevGenExternalPlateLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevGenExternalPlate != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model is mapped from the entity only when none is supplied; a supplied
                    // model keeps all its values except ProductName.
                    model = elevGenExternalPlate.ToModel<ElevGenExternalPlateModel>();
                }

                // The name is null when no product matches ProductId, because of the
                // null-conditional.
                model.ProductName = (await _productService.GetProductByIdAsync(elevGenExternalPlate.ProductId))?.Name;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The lambda is called once for each language; the two false flags return only
                    // what is stored for that language, with no fallback to the entity's own
                    // value.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.Description, languageId, false, false);
                    locale.Type = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.Type, languageId, false, false);
                    locale.MainStop = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.MainStop, languageId, false, false);
                    locale.OtherStops = await _localizationService.GetLocalizedAsync(elevGenExternalPlate, entity => entity.OtherStops, languageId, false, false);
                };
            }

            if (!excludeProperties)
            {
                // Locales is rebuilt only when excludeProperties is false; otherwise the caller's
                // locale values stay as they are.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            // The same model instance is returned, whether it was passed in or created from the
            // entity.
            return model;
        }
        #endregion
    }
}
