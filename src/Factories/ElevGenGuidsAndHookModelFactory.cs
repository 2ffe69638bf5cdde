/*
 * Builds the admin view models for elev_gen_guids_and_hook records and for the catalog products
 * linked to them, turning service results into search, grid and edit models. The edit-model method
 * handles a single record: it fills in the record's localized fields and embeds a product search
 * model carrying the record id, which the linked-product grid call later uses to fetch that
 * record's products. The add-product search and list methods serve a popup where products are
 * picked by category, manufacturer, store, vendor, type and name. The grid methods turn the
 * 1-based page number of a search model into the 0-based page index the services take.
 */
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Keeps no state besides the services injected through the constructor.
    /// </summary>
    public class ElevGenGuidsAndHookModelFactory : IElevGenGuidsAndHookModelFactory
    {
        #region Fields

        private readonly IElevGenGuidsAndHookService _elevGenGuidsAndHookService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevGenGuidsAndHookProductService _elevGenGuidsAndHookProductService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Receives every service by injection; each is stored once in a readonly field and never
        /// reassigned.
        /// </summary>
        public ElevGenGuidsAndHookModelFactory(ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IElevCorporationService elevCorporationService,
            IElevGenGuidsAndHookService elevGenGuidsAndHookService,
            IProductService productService,
            IElevAdminModelFactory elevAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevGenGuidsAndHookProductService elevGenGuidsAndHookProductService)
        {
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevCorporationService = elevCorporationService;
            _elevGenGuidsAndHookService = elevGenGuidsAndHookService;
            _productService = productService;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevGenGuidsAndHookProductService = elevGenGuidsAndHookProductService;
        }

        #endregion Ctor

        #region Product

        /// <summary>
        /// Prepare elevGenGuidsAndHook roduct search model
        /// </summary>
        /// <param name="searchModel">elevGenGuidsAndHook product search model</param>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        /// <returns>elevGenGuidsAndHook product search model</returns>
        protected virtual ElevGenGuidsAndHookProductSearchModel PrepareElevGenGuidsAndHookProductSearchModel(ElevGenGuidsAndHookProductSearchModel searchModel,
            Domain.elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Both arguments are required; a null one throws before the search model is changed.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevGenGuidsAndHook == null)
                throw new ArgumentNullException(nameof(elevGenGuidsAndHook));

            // The id stored here is what later scopes the linked-product grid request to this one
            // record.
            searchModel.ElevGenGuidsAndHookId = elevGenGuidsAndHook.Id;

            // Fills in the default grid paging so the first grid request has a page size to send.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare add product to plate search model
        /// </summary>
        /// <param name="searchModel">Add product to pllate search model</param>
        /// <returns>Add product to pllate search model</returns>
        public virtual async Task<AddProductToElevGenGuidsAndHookSearchModel> PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel)
        {
            // Each Prepare call below fills the options of one filter dropdown in the product
            // picker, and the smaller popup page size is applied last.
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
        /// Prepare paged product list model to add to the plate
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product to order list model</returns>
        public virtual async Task<AddProductToElevGenGuidsAndHookListModel> PrepareAddProductToElevGenGuidsAndHookListModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel)
        {
            // Each filter id is wrapped in a one-element list because the product search takes
            // lists of category and manufacturer ids, and showHidden lets unpublished products
            // appear in the picker. Page is 1-based while pageIndex is 0-based, so page 3 with
            // size 10 asks for index 2, which is products 21 to 30. A product type id of 0 becomes
            // null, which leaves the type filter off, while 5 is cast to ProductType.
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
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductToElevGenGuidsAndHookListModel().PrepareToGrid(searchModel, products, () =>
            {
                // Runs inside PrepareToGrid and maps each product of the current page to the stock
                // ProductModel, with no plugin-specific fields added.
                return products.Select(product => product.ToModel<ProductModel>());
            });

            // The model holds the rows of this page together with the total count from the paged
            // product list, which the popup grid uses for its pager.
            return model;
        }

        /// <summary>
        /// Prepare paged elevGenGuidsAndHook product list model
        /// </summary>
        /// <param name="searchModel">elevGenGuidsAndHook product search model</param>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        /// <returns>elevGenGuidsAndHook product list model</returns>
        public virtual async Task<ElevGenGuidsAndHookProductListModel> PrepareElevGenGuidsAndHookProductListModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel,
            Domain.elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Both arguments are required; the record supplies the id whose linked products are
            // listed.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Paging happens in memory: every link row of the record is loaded, and ToPagedList
            // then keeps only the requested page, so with 25 rows and a page size of 10, page 3
            // holds rows 21 to 25.
            if (elevGenGuidsAndHook == null)
                throw new ArgumentNullException(nameof(elevGenGuidsAndHook));

            //get elevGenGuidsAndHook products
            var elevGenGuidsAndHookProducts = (await _elevGenGuidsAndHookProductService
                .GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(elevGenGuidsAndHook.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevGenGuidsAndHookProductListModel().PrepareToGridAsync(searchModel, elevGenGuidsAndHookProducts, () =>
            {
                // Rows are mapped one at a time, each with an awaited product lookup, so a page of
                // 10 links costs 10 product queries.
                return elevGenGuidsAndHookProducts.SelectAwait(async elevGenGuidsAndHookProduct =>
                {
                    var elevGenGuidsAndHookProductModel = elevGenGuidsAndHookProduct.ToModel<ElevGenGuidsAndHookProductModel>();
                    // The product id is read from the mapped model, so this depends on the mapping
                    // copying ProductId from the link row.
                    var product = await _productService.GetProductByIdAsync(elevGenGuidsAndHookProductModel.ProductId);

                    // A product deleted after it was linked yields null here, so the row still
                    // appears, with an empty name and SKU, instead of failing.
                    elevGenGuidsAndHookProductModel.ProductName = product?.Name;
                    elevGenGuidsAndHookProductModel.ProductSku = product?.Sku;

                    return elevGenGuidsAndHookProductModel;
                });
            });

            return model;
        }

        #endregion Product

        #region ElevGenGuidsAndHook

        /// <summary>
        /// Prepare elevGenGuidsAndHook search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
        /// <returns>ElevGenGuidsAndHook search model</returns>
        public virtual Task<ElevGenGuidsAndHookSearchModel> PrepareElevGenGuidsAndHookSearchModelAsync(ElevGenGuidsAndHookSearchModel searchModel)
        {
            // Nothing here awaits, so the result is wrapped with Task.FromResult to fit the async
            // interface.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elevGenGuidsAndHook list model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
        /// <returns>ElevGenGuidsAndHook list model</returns>
        public virtual async Task<ElevGenGuidsAndHookListModel> PrepareElevGenGuidsAndHookListModelAsync(ElevGenGuidsAndHookSearchModel searchModel)
        {
            // Both the title filter and the paging are applied by the service, with page 1 sent as
            // index 0.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elevGenGuidsAndHooks
            var elevGenGuidsAndHooks = await _elevGenGuidsAndHookService.GetAllElevGenGuidsAndHooksAsync(
                searchModel.SearchTitle,
                 searchModel.Page - 1,
                 searchModel.PageSize);

            //prepare grid model
            var model = new ElevGenGuidsAndHookListModel().PrepareToGrid(searchModel, elevGenGuidsAndHooks, () =>
            {
                // Each record maps directly to its model with no further lookups.
                return elevGenGuidsAndHooks.Select(elevGenGuidsAndHook =>
                {
                    return elevGenGuidsAndHook.ToModel<ElevGenGuidsAndHookModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elevGenGuidsAndHook model
        /// </summary>
        /// <param name="model">ElevGenGuidsAndHook model</param>
        /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevGenGuidsAndHook model</returns>
        public virtual async Task<ElevGenGuidsAndHookModel> PrepareElevGenGuidsAndHookModelAsync(ElevGenGuidsAndHookModel model,
            Domain.elev_gen_guids_and_hook elevGenGuidsAndHook, bool excludeProperties = false)
        {
            //fill in model values from the entity
            Func<ElevGenGuidsAndHookLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With a record, its values and localized texts are loaded; without one, the
            // configuration stays null and each language gets a blank locale entry, as for a new
            // record.
            if (elevGenGuidsAndHook != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model passed in is kept as it is, so values already on it are not
                    // overwritten from the record; only a missing model is mapped fresh.
                    model = elevGenGuidsAndHook.ToModel<ElevGenGuidsAndHookModel>();
                }

                // Runs on every call that has a record, so the embedded product grid always
                // carries this record's id.
                PrepareElevGenGuidsAndHookProductSearchModel(model.ElevGenGuidsAndHookProductSearchModel, elevGenGuidsAndHook);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask for the translation stored for that language
                    // only, with no fallback to the default value, so an untranslated field stays
                    // empty in the editor.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Description, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // Locales are left untouched when excludeProperties is true. When there is no record,
            // the caller must pass a model, because Locales is set on it.
            return model;
        }

        #endregion ElevGenGuidsAndHook
    }
}
