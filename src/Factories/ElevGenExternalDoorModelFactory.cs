/*
 * Builds the admin-side view models for elev_gen_external_door records: the search panel, a popup
 * product-search panel, the paged grid rows and the create/edit form. The list path asks
 * IElevGenExternalDoorService for one page of entities, maps each to ElevGenExternalDoorModel and
 * adds HTML-formatted text plus the product and door-type names looked up by id. The edit path
 * fills the model from the entity when one is given, always fills the door-type dropdown, and
 * builds per-language locale models through ILocalizedModelFactory. The methods share no state
 * beyond the injected services, so they can be called in any order.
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
    /// Represents the ElevGenExternalDoor model factory implementation
    /// </summary>
    public class ElevGenExternalDoorModelFactory : IElevGenExternalDoorModelFactory
    {
        #region Fields

        private readonly Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly Nop.Services.Localization.ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevGenExternalDoorService _elevGenExternalDoorService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly Nop.Services.Html.IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        private readonly Nop.Services.Catalog.IProductService _productService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        #endregion

        #region Ctor

        public ElevGenExternalDoorModelFactory(IElevDoorTypeService elevDoorTypeService,
            Nop.Services.Catalog.IProductService productService,
            Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory baseAdminModelFactory, Nop.Services.Localization.ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IElevGenExternalDoorService elevGenExternalDoorService, IElevAdminModelFactory elevAdminModelFactory, Nop.Services.Html.IHtmlFormatter htmlFormatter, IAddressService addressService, ICustomerService customerService)
        {
            _elevDoorTypeService = elevDoorTypeService;
            _productService = productService;
            _customerService = customerService;
            _addressService = addressService;
            _htmlFormatter = htmlFormatter;
            _baseAdminModelFactory = baseAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevGenExternalDoorService = elevGenExternalDoorService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Prepare ElevGenExternalDoor search model
        /// </summary>
        /// <param name="searchModel">ElevGenExternalDoor search model</param>
        /// <returns>ElevGenExternalDoor search model</returns>
        public virtual Task<ElevGenExternalDoorSearchModel> PrepareElevGenExternalDoorSearchModelAsync(ElevGenExternalDoorSearchModel searchModel)
        {
            // A null search model is rejected at once, before any page parameters are written to
            // it.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            // Nothing here is awaited, so the already-filled model is wrapped in a completed task
            // instead of marking the method async.
            return Task.FromResult(searchModel);
        }

         /// <summary>
         /// Fills the category, manufacturer, store, vendor and product-type dropdowns of the
         /// product-picker search model through the shared admin factory, then applies the popup
         /// grid page size rather than the normal grid size.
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
        /// Prepare paged ElevGenExternalDoor list model
        /// </summary>
        /// <param name="searchModel">ElevGenExternalDoor search model</param>
        /// <returns>ElevGenExternalDoor list model</returns>
        public virtual async Task<ElevGenExternalDoorListModel> PrepareElevGenExternalDoorListModelAsync(ElevGenExternalDoorSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get ElevGenExternalDoors
            var searchTitle = searchModel.SearchTitle;
            // The grid sends a 1-based page number while the service takes a 0-based index: Page 3
            // with PageSize 15 becomes pageIndex 2, which is rows 31 to 45.
            var elevGenExternalDoores = await _elevGenExternalDoorService.GetAllElevGenExternalDoorsAsync(searchTitle,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            // PrepareToGridAsync takes its paging totals from the paged list and calls the lambda
            // to get the row models, so no mapping happens before this call.
            var model = await new ElevGenExternalDoorListModel().PrepareToGridAsync(searchModel, elevGenExternalDoores, () =>
            {
                // SelectAwait runs the async mapping for each entity in turn, so every row costs
                // one product lookup and one door-type lookup.
                return elevGenExternalDoores.SelectAwait(async elevGenExternalDoor =>
                {
                    //fill in model values from the entity
                    var elevGenExternalDoorModel = elevGenExternalDoor.ToModel<ElevGenExternalDoorModel>();

                    //fill in additional values (not existing in the entity)
                    elevGenExternalDoorModel.Name= _htmlFormatter.FormatText(elevGenExternalDoor.Name, false, true, false, false, false, false);
                    // Like Name, Description is run through the HTML formatter with only the
                    // second flag set, which in nopCommerce's formatter turns plain text into HTML
                    // for the grid cell; the edit form below uses the raw values instead.
                    elevGenExternalDoorModel.Description= _htmlFormatter.FormatText(elevGenExternalDoor.Description, false, true, false, false, false, false);
                    // The null-conditional leaves ProductName null when no product has this
                    // ProductId, instead of throwing.
                    elevGenExternalDoorModel.ProductName = (await _productService.GetProductByIdAsync(elevGenExternalDoor.ProductId))?.Name;
                    // The same rule applies to the door type: an unknown ElevDoorTypeId gives a
                    // null ElevDoorTypeName.
                    elevGenExternalDoorModel.ElevDoorTypeName = (await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevGenExternalDoor.ElevDoorTypeId))?.Name;

                    return elevGenExternalDoorModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevGenExternalDoor model
        /// </summary>
        /// <param name="model">ElevGenExternalDoor model</param>
        /// <param name="elevGenExternalDoor">ElevGenExternalDoor</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevGenExternalDoor model</returns>
        public virtual async Task<ElevGenExternalDoorModel> PrepareElevGenExternalDoorModelAsync(ElevGenExternalDoorModel model, elev_gen_external_door elevGenExternalDoor, bool excludeProperties = false)
        {
            // This stays null when no entity is passed, so locale models for a new record are
            // built without any stored translations.
            Func<ElevGenExternalDoorLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevGenExternalDoor != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A new model is mapped from the entity only when the caller passed none; a
                    // caller-supplied model keeps its other posted values.
                    model = elevGenExternalDoor.ToModel<ElevGenExternalDoorModel>();
                }

                // Name and Description are taken from the entity as stored, without HTML
                // formatting, even when the caller supplied the model.
                model.Name= elevGenExternalDoor.Name;
                model.Description= elevGenExternalDoor.Description;
                // Product and door-type names are looked up again on every call, so they reflect
                // the current catalog even when the model came from the caller.
                model.ProductName = (await _productService.GetProductByIdAsync(elevGenExternalDoor.ProductId))?.Name;
                model.ElevDoorTypeName = (await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevGenExternalDoor.ElevDoorTypeId))?.Name;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The lambda captures the entity and is called once for each language; the two
                    // false flags ask for the stored translation only, without falling back to the
                    // entity's own text.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.Description, languageId, false, false);
                    locale.BuildOf = await _localizationService.GetLocalizedAsync(elevGenExternalDoor, entity => entity.BuildOf, languageId, false, false);
                };
            }

            // The door-type list is filled whether or not an entity was given, so the dropdown is
            // present on both the create and the edit form.
            await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.AvailableElevDoorTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            if (!excludeProperties)
            {
                // When excludeProperties is true, Locales is left exactly as the caller set it and
                // no translations are read.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }
        #endregion
    }
}
