/*
 * Builds the admin view models for elev_gen_internal_plate records: a paged list, a single edit
 * model with a localized name and description, and a search model for a product picker popup. Each
 * plate refers to one catalog product through ProductId, and both the list rows and the edit model
 * look that product up to show its name beside the plate.
 */
using Nop.Core;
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
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class ElevGenInternalPlateModelFactory : IElevGenInternalPlateModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevGenInternalPlateService _elevGenInternalPlateService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        private readonly IProductService _productService;
        private readonly IElevDoorTypeService _elevDoorTypeService;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Receives every service by injection and stores each one once; the factory keeps no other
        /// state.
        /// </summary>
        public ElevGenInternalPlateModelFactory(IElevDoorTypeService elevDoorTypeService,
            IProductService productService,
            IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevGenInternalPlateService elevGenInternalPlateService,
            IElevAdminModelFactory elevAdminModelFactory,
            IHtmlFormatter htmlFormatter,
            IAddressService addressService,
            ICustomerService customerService)
        {
            _elevDoorTypeService = elevDoorTypeService;
            _productService = productService;
            _customerService = customerService;
            _addressService = addressService;
            _htmlFormatter = htmlFormatter;
            _baseAdminModelFactory = baseAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevGenInternalPlateService = elevGenInternalPlateService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion Ctor

        #region ElevGenInternalPlate

        /// <summary>
        /// Prepare elevGenInternalPlate search model
        /// </summary>
        /// <param name="searchModel">ElevGenInternalPlate search model</param>
        /// <returns>ElevGenInternalPlate search model</returns>
        public virtual Task<ElevGenInternalPlateSearchModel> PrepareElevGenInternalPlateSearchModelAsync(ElevGenInternalPlateSearchModel searchModel)
        {
            // Only sets the default grid paging; nothing is awaited, so Task.FromResult adapts the
            // result to the async signature.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elevGenInternalPlate list model
        /// </summary>
        /// <param name="searchModel">ElevGenInternalPlate search model</param>
        /// <returns>ElevGenInternalPlate list model</returns>
        public virtual async Task<ElevGenInternalPlateListModel> PrepareElevGenInternalPlateListModelAsync(ElevGenInternalPlateSearchModel searchModel)
        {
            // The service filters by title and pages the data itself, receiving the 1-based page
            // minus one, so page 1 becomes index 0.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elevGenInternalPlates
            var elevGenInternalPlates = await _elevGenInternalPlateService.GetAllElevGenInternalPlatesAsync(
                searchModel.SearchTitle,
                 searchModel.Page - 1,
                 searchModel.PageSize
                );

            //prepare grid model
            var model = await new ElevGenInternalPlateListModel().PrepareToGridAsync(searchModel, elevGenInternalPlates, () =>
            {
                // Each row is built with an awaited product query, so a page of 20 plates issues
                // 20 lookups one after another.
                return elevGenInternalPlates.SelectAwait(async elevGenInternalPlate =>
                {
                    var elevGenInternalPlateModel = elevGenInternalPlate.ToModel<ElevGenInternalPlateModel>();
                    // A missing product leaves ProductName null rather than failing the row.
                    elevGenInternalPlateModel.ProductName = (await _productService.GetProductByIdAsync(elevGenInternalPlate.ProductId))?.Name;

                    return elevGenInternalPlateModel;
                });
            });

            // The returned model holds only the rows of the current page, together with the total
            // count from the service's paged result.
            return model;
        }

        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            // Does the same filter setup as the product picker in ElevGenGuidsAndHookModelFactory:
            // each call fills one dropdown, and the popup page size is applied last.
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
        /// Prepare elevGenInternalPlate model
        /// </summary>
        /// <param name="model">ElevGenInternalPlate model</param>
        /// <param name="elevGenInternalPlate">ElevGenInternalPlate</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevGenInternalPlate model</returns>
        public virtual async Task<ElevGenInternalPlateModel> PrepareElevGenInternalPlateModelAsync(ElevGenInternalPlateModel model,
            Domain.elev_gen_internal_plate elevGenInternalPlate, bool excludeProperties = false)
        {
            //fill in model values from the entity
            Func<ElevGenInternalPlateLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With a plate, its product name and localized texts are loaded; without one, no
            // configuration is set and each language gets an empty locale entry.
            if (elevGenInternalPlate != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model passed in is kept, so values already on it remain; only a missing
                    // model is mapped from the plate.
                    model = elevGenInternalPlate.ToModel<ElevGenInternalPlateModel>();
                }

                // Unlike the mapped fields, the product name is refreshed on every call that has a
                // plate, and it stays null when the linked product no longer exists.
                model.ProductName = (await _productService.GetProductByIdAsync(elevGenInternalPlate.ProductId))?.Name;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // With both flags false, only a translation actually stored for that language
                    // is read, with no fallback to the default value.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevGenInternalPlate, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevGenInternalPlate, entity => entity.Description, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // Locales are skipped when excludeProperties is true. When there is no plate, the
            // caller must pass a model, because Locales is set on it.
            return model;
        }

        #endregion ElevGenInternalPlate
    }
}
