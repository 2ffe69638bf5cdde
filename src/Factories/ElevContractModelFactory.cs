/*
 * Builds the admin view models for contracts: the search form with its filter drop-downs, the
 * paged grid of contract rows, and the single-contract model used for both create and edit. The
 * search model's approval options are encoded as 0, 1 and 2, and the list method decodes those
 * same values into the nullable filters passed to the contract service. The list method converts
 * local date bounds to UTC and turns an optional email into a customer id before querying. The
 * detail method maps an existing entity, or seeds a new contract with a generated number and
 * default section ids, and then fills the selectable lists. The class keeps no mutable state
 * beyond its injected services and settings.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Core.Domain.Catalog;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class ElevContractModelFactory : IElevContractModelFactory
    {

        private readonly IStoreService _storeService;
       
        private readonly CurrencySettings _currencySettings;
        /// <summary>
        /// Read in the search model: when IgnoreStoreLimitations is set, the store filter is
        /// hidden.
        /// </summary>
        private readonly CatalogSettings _catalogSettings;
        private readonly ICurrencyService _currencyService;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IUrlRecordService _urlRecordService;
        private readonly IElevContractService _elevContractService;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        /// <summary>
        /// Read on every detail-model call to set ContractAutoNumber.
        /// </summary>
        private readonly IxtetiaSettings _ixtetiaSettings;

        #region Ctor

        /// <summary>
        /// Assigns each injected dependency to its field; no argument is null-checked here.
        /// </summary>
        public ElevContractModelFactory(
            IxtetiaSettings ixtetiaSettings,
            IStoreService storeService,
            CatalogSettings catalogSettings,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevAdminModelFactory elevAdminModelFactory,
            CurrencySettings currencySettings,
            ICurrencyService currencyService,
            IAddressModelFactory addressModelFactory,
            IAddressService addressService,
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IGenericAttributeService genericAttributeService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IUrlRecordService urlRecordService,
            IElevContractService elevContractService)
        {
            _ixtetiaSettings = ixtetiaSettings;
            _storeService = storeService;
            _catalogSettings = catalogSettings;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevAdminModelFactory = elevAdminModelFactory;
            _currencySettings = currencySettings;
            _currencyService = currencyService;
            _addressService = addressService;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _genericAttributeService = genericAttributeService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _urlRecordService = urlRecordService;
            _elevContractService = elevContractService;
        }

        #endregion
        #region Contract
        /// <summary>
        /// Prepare elev Contract search model
        /// </summary>
        /// <param name="searchModel">elev Contract search model</param>
        /// <returns>elev Contract search model</returns>
        public virtual async Task<ElevContractSearchModel> PrepareElevContractSearchModelAsync(ElevContractSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Values 0, 1 and 2 mean all, approved only and not approved only.
            // PrepareElevContractListModelAsync turns 0 into a null filter, 1 into true and 2 into
            // false.
            searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });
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
            // Same 0/1/2 encoding as the customer-approval options, decoded the same way for the
            // owner-approval filter.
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
            // The store list must be filled before the HideStoresList check below reads it.
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores, true);
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations);
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers);
            await _elevAdminModelFactory.PrepareElevQuotesAsync(searchModel.AvailableQuotes);

            // Hides the store filter when store limitations are ignored or when the helper reports
            // the store list offers no real choice. The corporation filter follows the same rule
            // at the next step.
            searchModel.HideStoresList = _catalogSettings.IgnoreStoreLimitations || searchModel.AvailableStores.SelectionIsNotPossible();
            searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();
            // Applies the default grid paging to the search model before it is returned.
            searchModel.SetGridPageSize();

            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged Contract list model
        /// </summary>
        /// <param name="searchModel">elev Contract search model</param>
        /// <returns>elev Contract list model</returns>
        public virtual async Task<ElevContractListModel> PrepareElevContractListModelAsync(ElevContractSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // The form dates are in the current user's time zone; the service filters on UTC, so
            // each bound is converted first.
            DateTime? createdOnFromValue = searchModel.CreatedOnFrom == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // Adding one day makes the end date cover its whole day. For example, an end date of
            // 10 March local becomes the UTC instant of 11 March 00:00 local, so a contract
            // created at 15:00 on 10 March still falls before the bound.
            DateTime? createdOnToValue = searchModel.CreatedOnTo == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // Null when the email is empty or matches no customer.
            var customerEmail = await _customerService.GetCustomerByEmailAsync(searchModel.CustomerEmail);
            IPagedList<elev_contract> elevContracts;

            // An email that matches no customer returns an empty page instead of querying. Without
            // this, userId would fall back to SearchCustomerId and show contracts unrelated to the
            // typed email.
            if (!string.IsNullOrEmpty(searchModel.CustomerEmail) && customerEmail is null)
                elevContracts = new PagedList<elev_contract>(new List<elev_contract>(), 0, 0, 0);
            else
            {
                // A customer found by email takes precedence over SearchCustomerId. The grid's
                // Page is 1-based and the service index is 0-based, so Page 1 becomes pageIndex 0.
                // Approval filters decode as 0 → null (no filter), 1 → true, and any other value →
                // false.
                elevContracts = await _elevContractService.GetAllElevContractsAsync(
                    userId: customerEmail?.Id ?? searchModel.SearchCustomerId,
                    ContractNum: searchModel.ContractNum,
                    quoteId: searchModel.SearchQuouteId,
                    createdFromUtc: createdOnFromValue,
                    createdToUtc: createdOnToValue,
                    keywords: searchModel.SearchText,
                    storeId: searchModel.SearchStoreId,
                    pageIndex: searchModel.Page - 1,
                    pageSize: searchModel.PageSize,
                    approvedByCustomer: searchModel.SearchApprovedByCustomerId != 0 ? searchModel.SearchApprovedByCustomerId == 1 : null,
                    approvedByOwner: searchModel.SearchApprovedByOwnerId != 0 ? searchModel.SearchApprovedByOwnerId == 1 : null);
            }
    
            // The paged list supplies the totals for the grid, and the delegate builds the row
            // models from its items.
            var model = await new ElevContractListModel().PrepareToGridAsync(
                searchModel,
                elevContracts,
                () => elevContracts
                    .SelectAwait(async elevContract =>
                    {
                        // The approval flags and contract date are assigned explicitly after
                        // mapping, so those columns always hold the entity's values.
                        var elevContractModel = elevContract.ToModel<ElevContractModel>();
                        elevContractModel.ApprovedByCustomer = elevContract.ApprovedByCustomer;
                        elevContractModel.ApprovedByOwner = elevContract.ApprovedByOwner;
                        elevContractModel.ContractDateUtc = elevContract.ContractDateUtc;
                        return elevContractModel;
                    }));
            return model;
        }

        /// <summary>
        /// Prepare elev Contract model
        /// </summary>
        /// <param name="model">elev Contract model</param>
        /// <param name="elevContract">elev Contract</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>elev Contract model</returns>
        public virtual async Task<ElevContractModel> PrepareElevContractModelAsync(ElevContractModel model,
            elev_contract elevContract, bool excludeProperties = false)
        {
            // Stays null for a new contract, so the locale models are prepared without values from
            // an entity.
            Func<ElevContractLocalizedModel, int, Task> localizedModelConfiguration = null;

            // Edit path: an entity was supplied.
            if (elevContract != null)
            {
                //fill in model values from the entity
                var stores = await _storeService.GetAllStoresAsync();
                var storesCount = stores.Count;
                var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
               

                // A model is created from the entity only when the caller passed none. A passed-in
                // model keeps its values, except ContractDateUtc, which the next step overwrites
                // from the entity.
                model ??= elevContract.ToModel<ElevContractModel>();

                model.ContractDateUtc = elevContract.ContractDateUtc;
               


                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Reads the stored Title for each language; the two false flags ask for no
                    // fallback to a default value.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevContract, entity => entity.Title, languageId, false, false);
                };
            }
            else
            {
                // Create path: the model is used directly here, so callers must pass a non-null
                // model when elevContract is null. The contract number comes from the service.
                model.ContractNum = await _elevContractService.GenerateContractNumberAsync();
                // Stamped with the server clock's local time via DateTime.Now.
                model.ContractDateUtc = System.DateTime.Now;
                // Each section id takes the service's default record, or 0 when no default exists.
                // The same pattern repeats for the other five section ids.
                model.GalmeRenOpeningId = (await _elevContractService.GetDefaultGalmeRenOpeningAsync())?.Id ?? 0;
                model.GalmeRenContractCopyId = (await _elevContractService.GetDefaultGalmeRenContractCopyAsync())?.Id ?? 0;
                model.GalmeRenContractValueId = (await _elevContractService.GetDefaultGalmeRenContractValueAsync())?.Id ?? 0;
                model.GalmeRenGeneralConditionId = (await _elevContractService.GetDefaultGalmeRenGeneralConditionAsync())?.Id ?? 0;
                model.GalmeRenIntroDuctionId = (await _elevContractService.GetDefaultGalmeRenIntroDuctionAsync())?.Id ?? 0;
                model.GalmeRenPurposeOfContractId = (await _elevContractService.GetDefaultGalmeRenPurposeOfContractAsync())?.Id ?? 0;


            }
            // auto number
            if (_ixtetiaSettings.InstallContractAutomaticNumbering)
            {
                // Mirrors the plugin setting on every call, for new and existing contracts alike,
                // replacing whatever the incoming model carried.
                model.ContractAutoNumber = true;
            }
            else
            {
                model.ContractAutoNumber = false;
            }

            // With excludeProperties set, model.Locales is left as the caller supplied it.
            if (!excludeProperties)
            {
                // For a new contract the configuration is null, so no entity title is copied into
                // the locale entries.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            // These drop-downs are filled on every call, whatever excludeProperties is and whether
            // the contract is new or existing. Each list is passed true together with the
            // localized empty-item text.
            await _elevAdminModelFactory.PrepareElevQuotesAsync(model.AvailableQuotes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareOpeningsAsync(model.AvailableOpenings, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareIntroDuctionsAsync(model.AvailableIntroDuctions, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PreparePurposeOfContractsAsync(model.AvailablePurposeOfContracts, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareGeneralConditionsAsync(model.AvailableGeneralConditions, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareContractCopiesAsync(model.AvailableContractCopies, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareContractValuesAsync(model.AvailableContractValues, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // The same model instance is returned: either the caller's or the one mapped from the
            // entity.
            return model;
        }
        #endregion

    }
}
