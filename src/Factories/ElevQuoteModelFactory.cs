/*
 * Builds the admin view models for elevator quotes from the quote service, the customer and store
 * services, and the plugin, catalog and customer settings. A search model is first filled with
 * filter dropdowns. The list method then turns those filters into service arguments: local dates
 * become UTC, an email becomes a customer id, and three-way approval choices become nullable
 * booleans. It pages the matching quotes and enriches each row with store and customer names. The
 * edit model copies entity data and per-language fields, and gives new quotes a generated number.
 * The customer mini model mirrors the customer-field settings.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Linq = System.Linq;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the Ixtetia quote model factory implementation
    /// </summary>
    public class ElevQuoteModelFactory : IElevQuoteModelFactory
    {
        #region Fields

        /// <summary>
        /// Injected services and settings are only read after construction, so the factory keeps no
        /// per-request state of its own.
        /// </summary>
        private readonly IAclSupportedModelFactory _aclSupportedModelFactory;
        private readonly CustomerSettings _customerSettings;
        private readonly IStoreService _storeService;
        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevQuoteService _elevQuoteService;
        private readonly CatalogSettings _catalogSettings;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IxtetiaSettings _ixtetiaSettings;

        #endregion

        #region Ctor

        public ElevQuoteModelFactory(IAclSupportedModelFactory aclSupportedModelFactory,
            CustomerSettings customerSettings,
            IxtetiaSettings ixtetiaSettings,
            IStoreService storeService,
            CatalogSettings catalogSettings,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevAdminModelFactory elevAdminModelFactory,
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevQuoteService elevQuoteService)
        {
            _aclSupportedModelFactory = aclSupportedModelFactory;
            _customerSettings = customerSettings;
            _ixtetiaSettings = ixtetiaSettings;
            _storeService = storeService;
            _catalogSettings = catalogSettings;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevQuoteService = elevQuoteService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare ElevQuote search model
        /// </summary>
        /// <param name="searchModel">Elevator quote search model</param>
        /// <returns>Elevator quote search model</returns>
        public virtual async Task<ElevQuoteSearchModel> PrepareElevQuoteSearchModelAsync(ElevQuoteSearchModel searchModel)
        {
            // A null search model fails fast here, before any dropdown is filled.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available approval options
            searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });
            // The approval filters share one encoding: "0" means all, "1" means approved only and
            // "2" means not approved only. PrepareElevQuoteListModelAsync reads back exactly these
            // values when it builds the service query.
            searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.ApprovedByCustomerOnly")
            });
            searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.NotApprovedByCustomerOnly")
            });

            // The owner-approval dropdown repeats the customer-approval encoding so both filters
            // can be translated the same way.
            searchModel.AvailableApprovedByOwnerOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });
            searchModel.AvailableApprovedByOwnerOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.ApprovedByOwnerOnly")
            });
            searchModel.AvailableApprovedByOwnerOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.NotApprovedByOwnerOnly")
            });


            //prepare available stores
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

            //prepare available corporate
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations, true);

            //prepare available customers
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true);

            //prepare page parameters
            searchModel.HideStoresList = _catalogSettings.IgnoreStoreLimitations || searchModel.AvailableStores.SelectionIsNotPossible();
            // The corporation list is hidden whenever the prepared list offers no real choice.
            // Unlike the store list, no catalog setting is involved.
            searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();
            // This applies the grid's page size to the search model before it is returned to the
            // view.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged quote list model
        /// </summary>
        /// <param name="searchModel">ElevQuote search model</param>
        /// <returns>ElevQuoteListModel</returns>
        public virtual async Task<ElevQuoteListModel> PrepareElevQuoteListModelAsync(ElevQuoteSearchModel searchModel)
        {
            // Both the date conversion and the paging below need the search model, so null is
            // rejected up front.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // The admin enters dates in their own time zone. They are converted to UTC with the
            // current time zone because the service filters on UTC creation times.
            var startDateValue = searchModel.CreatedOnFrom == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // The upper bound is converted and then moved forward one day, so the whole chosen
            // "to" day is covered. A "to" value at local midnight of a day becomes the UTC instant
            // of the next local midnight.
            var endDateValue = searchModel.CreatedOnTo == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // The email lookup runs even when no email was entered. In that case the result only
            // matters through the null-coalescing below.
            var customer = await _customerService.GetCustomerByEmailAsync(searchModel.CustomerEmail);

            IPagedList<elev_quote> elevQuotes;
            // A typed email with no matching customer yields an empty page. Without this, the
            // customer filter would drop away and every quote would be listed. When a customer is
            // found, its id takes precedence over the dropdown's SearchCustomerId. The grid's Page
            // is 1-based and the service takes a 0-based index. Approval option 0 becomes null (no
            // filter), 1 becomes true, and any other value becomes false.
            if (!string.IsNullOrEmpty(searchModel.CustomerEmail) && customer == null)
                elevQuotes = new PagedList<elev_quote>(new List<elev_quote>(), 0, 0);
            else
            {
                //get quotes
                elevQuotes = await _elevQuoteService.GetAllElevQuotesAsync(customerId: customer?.Id ?? searchModel.SearchCustomerId,
                quoteId: searchModel.QuoteId,
                createdFromUtc: startDateValue,
                createdToUtc: endDateValue,
                searchText: searchModel.SearchText,
                storeId: searchModel.SearchStoreId,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize,
                searchApprovedByCustomerTypeId: searchModel.SearchApprovedByCustomerId == 0 ? null : searchModel.SearchApprovedByCustomerId == 1 ? true : false,
                searchApprovedByOwnerTypeId: searchModel.SearchApprovedByOwnerId == 0 ? null : searchModel.SearchApprovedByOwnerId == 1 ? true : false);
            }

            //prepare list model
            var model = await new ElevQuoteListModel().PrepareToGridAsync(searchModel, elevQuotes, () =>
            {
                //fill in model values from the entity
                return elevQuotes.SelectAwait(async elevQuote =>
                {
                    // The mapper fills the common fields. The approval flags and quote dates are
                    // then set explicitly from the entity, so the row always shows the stored
                    // values.
                    var elevQuoteModel = elevQuote.ToModel<ElevQuoteModel>();

                    //approved by customer & by owner:
                    elevQuoteModel.ApprovedByCustomer = elevQuote.ApprovedByCustomer;
                    elevQuoteModel.ApprovedByOwner = elevQuote.ApprovedByOwner;
                    elevQuoteModel.QouteStartDateUtc = elevQuote.QouteStartDateUtc.Value;
                    elevQuoteModel.QouteEndDateUtc = elevQuote.QouteEndDateUtc.Value;

                    // A quote whose store no longer exists shows a null store name instead of
                    // failing.
                    var store = await _storeService.GetStoreByIdAsync(elevQuote.StoreId);
                    elevQuoteModel.StoreName = store?.Name;

                    // Each row does its own store and customer lookups, so one page costs several
                    // service calls per quote. The employee is resolved through the customer
                    // service by EmployeeId.
                    var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
                    var emloyee = await _customerService.GetCustomerByIdAsync(elevQuote.EmployeeId);

                    // Customer info shows the customer's email and stays null when the customer is
                    // not found.
                    elevQuoteModel.CustomerInfo = customer?.Email;
                    elevQuoteModel.CustomerName = await _customerService.GetCustomerFullNameAsync(customer);
                    elevQuoteModel.EmployeeName = await _customerService.GetCustomerFullNameAsync(emloyee);

                    return elevQuoteModel;
                });
            });

            // The returned model carries the paged rows together with the totals that
            // PrepareToGridAsync took from the paged list.
            return model;
        }

        /// <summary>
        /// Prepare quote model
        /// </summary>
        /// <param name="model">ElevQuote model</param>
        /// <param name="elevQuote">ElevQuote</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevQuoteModel</returns>
        public virtual async Task<ElevQuoteModel> PrepareElevQuoteModelAsync(
            ElevQuoteModel model,
            elev_quote elevQuote,
            bool excludeProperties = false)
        {
                // The locale callback stays null for a new quote, so per-language models are then
                // built without copying any stored translations.
                Func<ElevQuoteLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevQuote != null)
            {
                // The store name only appears when there is more than one store. With a single
                // store it is set to an empty string.
                var stores = await _storeService.GetAllStoresAsync();
                var showStoreName = stores.Count > 1;
                
                //fill in model values from the entity
                var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
                // An existing model is kept, for example one posted back with its user edits. Only
                // when none is passed is it mapped fresh from the entity. The derived fields below
                // are refreshed in both cases.
                model ??= elevQuote.ToModel<ElevQuoteModel>();

                model.StoreName = showStoreName ? (await _storeService.GetStoreByIdAsync(elevQuote.StoreId))?.Name : string.Empty;
                model.QouteStartDateUtc = elevQuote.QouteStartDateUtc.Value;
                model.QouteEndDateUtc = elevQuote.QouteEndDateUtc.Value;

                model.CustomerName = await _customerService.GetCustomerFullNameAsync(customer);
                model.CustomerInfo = customer?.Email;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false flags ask the localization service not to fall back to the
                    // default value and not to require two published languages. A language without
                    // a translation therefore shows an empty field instead of the default text.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevQuote, entity => entity.Title, languageId, false, false);
                    locale.HeaderTitle = await _localizationService.GetLocalizedAsync(elevQuote, entity => entity.HeaderTitle, languageId, false, false);
                    locale.Header = await _localizationService.GetLocalizedAsync(elevQuote, entity => entity.Header, languageId, false, false);
                };

            } 

            //generate code in add form
            if (elevQuote == null)
            { 
                // Without an entity this is the add form. A number is generated here, and the
                // caller must supply a non-null model because it is written to directly.
                model.QuoteId = await _elevQuoteService.GenerateQuoteNumberAsync();
            }

            //set default code option
            if (_ixtetiaSettings.QuoteAutomaticNumbering == true)
            {
                // QuoteAutoNumber simply mirrors the plugin setting. It is set on every call, for
                // both new and existing quotes.
                model.QuoteAutoNumber = true;
            }
            else
            {
                model.QuoteAutoNumber = false;
            }

            // Callers pass excludeProperties as true to skip rebuilding the per-language models.
            // The dropdowns below are still filled either way.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            // Every selection list on the edit form is filled on each call. Each one receives the
            // localized empty-item resource text as its defaultItemText.
            await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            //prepare available corporate
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            //prepare available customers
            await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available employee
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableEmployees, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available supply
            await _elevAdminModelFactory.PrepareSuppliesAsync(model.AvailableGalmeRenSupply, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available install
            await _elevAdminModelFactory.PrepareInstallsAsync(model.AvailableGalmeRenInstall, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available contract value
            await _elevAdminModelFactory.PrepareContractValuesAsync(model.AvailableGalmeRenContractValue, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available warrenty
            await _elevAdminModelFactory.PrepareWarrentiesAsync(model.AvailableGalmeRenWarrenty, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available maintenance
            await _elevAdminModelFactory.PrepareMaintenancesAsync(model.AvailableGalmeRenMaintenance, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available preparation work
            await _elevAdminModelFactory.PreparePreparationWorksAsync(model.AvailableGalmeRenPreparationWork, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));


            // The same model instance that was passed in, or the one newly mapped from the entity,
            // is returned.
            return model;
        }

        /// <summary>
        /// Prepare customer mini model
        /// </summary>
        /// <param name="model">Customer mini model</param>
        /// <param name="elevQuote">ElevQuote</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Customer mini model</returns>
        public virtual async Task<CustomerMiniModel> PrepareCustomerMiniModelAsync(CustomerMiniModel model, elev_quote elevQuote, bool excludeProperties = false)
        {
            // The registered role is preselected only when properties are not excluded. If no role
            // with that system name exists, nothing is added.
            if (!excludeProperties)
            {
                var registeredRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.RegisteredRoleName);
                if (registeredRole != null)
                    model.SelectedCustomerRoleIds.Add(registeredRole.Id);
            }
            // The enabled flags are copied from the customer settings so the form offers only the
            // fields the store has turned on.
            model.FirstNameEnabled = _customerSettings.FirstNameEnabled;
            model.LastNameEnabled = _customerSettings.LastNameEnabled;
            model.CompanyEnabled = _customerSettings.CompanyEnabled;
            model.StreetAddressEnabled = _customerSettings.StreetAddressEnabled;
            model.StreetAddress2Enabled = _customerSettings.StreetAddress2Enabled;
            model.ZipPostalCodeEnabled = _customerSettings.ZipPostalCodeEnabled;
            model.CityEnabled = _customerSettings.CityEnabled;
            model.CountryEnabled = _customerSettings.CountryEnabled;
            model.StateProvinceEnabled = _customerSettings.StateProvinceEnabled;
            model.PhoneEnabled = _customerSettings.PhoneEnabled;
            // A customer created through this form starts out active.
            model.Active = true;

            // Role options are prepared after the preselection above, so the registered role can
            // be marked in the list the view receives.
            await _aclSupportedModelFactory.PrepareModelCustomerRolesAsync(model);
            // Countries load only when the country field is enabled. States load only when the
            // state field is also enabled. A CountryId of 0 is passed as null, meaning no country
            // is chosen yet.
            if (_customerSettings.CountryEnabled)
            {
                await _baseAdminModelFactory.PrepareCountriesAsync(model.AvailableCountries);

                if (_customerSettings.StateProvinceEnabled)
                {
                    //states
                    await _baseAdminModelFactory.PrepareStatesAndProvincesAsync(model.AvailableStates, model.CountryId == 0 ? null : (int?)model.CountryId);
                }
            }
            // The customer mini model is returned with its flags, roles and location lists filled.
            return model;

        }

        #endregion
    }
}
