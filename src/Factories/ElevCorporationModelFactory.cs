/*
 * Builds the admin view models for corporation records: a search model with grid paging, a paged
 * grid list, and an edit model. The list path fetches one page of entities from the corporation
 * service and maps each to a model. It passes name and description through the HTML formatter and
 * looks up the customer's full name and the address's first line for each row. The edit path fills
 * a model from the entity when none is given, fills the customer and address dropdowns, and builds
 * per-language locale models unless excludeProperties is set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class ElevCorporationModelFactory : IElevCorporationModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor
        public ElevCorporationModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevCorporationService elevCorporationService,
            IElevAdminModelFactory elevAdminModelFactory,
            IHtmlFormatter htmlFormatter,
            IAddressService addressService,
            ICustomerService customerService)
        {
            _customerService = customerService;
            _addressService = addressService;
            _htmlFormatter = htmlFormatter;
            _baseAdminModelFactory = baseAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevCorporationService = elevCorporationService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Only sets the grid page size on the given model; no data is loaded, so the result is
        /// returned as an already completed task.
        /// </summary>
        public virtual Task<ElevCorporationSearchModel> PrepareElevCorporationSearchModelAsync(ElevCorporationSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        public virtual async Task<ElevCorporationListModel> PrepareElevCorporationListModelAsync(ElevCorporationSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // A customer id of 0 is sent on every call, because the search model carries no
            // customer filter here.
            var customerId = 0;
            // The grid's page number starts at 1 while the service takes a zero-based index, hence
            // Page - 1 below: page 1 becomes index 0 and page 3 becomes index 2.
            var searchElevCorporationName = searchModel.SearchElevCorporationName;

            //get elevCorporation
            var elevCorporationes = await _elevCorporationService.GetAllElevCorporationsAsync(customerId, searchElevCorporationName, searchModel.Page - 1, searchModel.PageSize);
           
            //prepare grid model
            var model = await new ElevCorporationListModel().PrepareToGridAsync(searchModel, elevCorporationes, () =>
            {
                // SelectAwait builds a lazy async sequence that PrepareToGridAsync enumerates.
                // Each row on the page costs a customer lookup and an address lookup, so a page of
                // 10 rows makes 20 extra calls.
                return elevCorporationes.SelectAwait(async elevCorporation =>
                {
                    //fill in model values from the entity
                    var elevCorporationModel = elevCorporation.ToModel<ElevCorporationModel>();

                    //format Name and FullDecription bacause they could be with HTML tags
                    elevCorporationModel.Name = _htmlFormatter.FormatText(elevCorporation.Name, false, true, false, false, false, false);
                    elevCorporationModel.FullDecription= _htmlFormatter.FormatText(elevCorporation.FullDecription, false, true, false, false, false, false);

                    elevCorporationModel.CustomerName = await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(elevCorporationModel.CustomerId));

                    var address = await _addressService.GetAddressByIdAsync(elevCorporationModel.AddressId);
                    // When no address is found for AddressId, the null-conditional leaves Address
                    // null instead of throwing.
                    elevCorporationModel.Address = address?.Address1;

                    return elevCorporationModel;
                });
            });
            return model;
        }

        /// <summary>
        /// When elevCorporation is null, the caller must pass a non-null model, because the
        /// dropdown lists are filled on model further down. A model that is passed in is kept as is
        /// and not overwritten from the entity.
        /// </summary>
        public virtual async Task<ElevCorporationModel> PrepareElevCorporationModelAsync(ElevCorporationModel model, elev_corporation elevCorporation, bool excludeProperties = false)
        {
            // Stays null for a new record, so the locale models are created without any values
            // taken from an entity.
            Func<ElevCorporationLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevCorporation != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = elevCorporation.ToModel<ElevCorporationModel>();
                }

                //prepare localized models
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Reads each language's stored value with the default-value fallback turned
                    // off, so a language with no translation does not show the entity's own text.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevCorporation, entity => entity.Name, languageId, false, false);
                    locale.FullDecription = await _localizationService.GetLocalizedAsync(elevCorporation, entity => entity.FullDecription, languageId, false, false);
                };
            }

            // Both lists are filled with a leading empty item whose label comes from the shared
            // "Admin.Common.EmptyItemText" resource. They are filled even when excludeProperties
            // is true.
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableCustomers, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevAddressAsync(model.AvailableAddresses, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            // With excludeProperties set, Locales is left as it came in, which keeps locale values
            // already on the model.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

         
            return model;
        }

        #endregion
    }
}
