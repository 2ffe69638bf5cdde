/*
 * Builds the admin view models for contract values and their detail rows (instalments), turning
 * entities from the contract-value and detail services into grid, search and edit models. Search
 * models get paging defaults and dropdown options from the shared admin model factories. List
 * methods load entities, page them, and map each row, enriching detail rows with stage names and a
 * payment amount computed from the parent contract's taxed total. Edit-model methods map an entity
 * only when no model is supplied, then attach dropdown options and per-language values built by a
 * localization callback. All state lives in the injected services; the factory itself holds none
 * between calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Core.Domain.Catalog;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the GalmeRen Contract Value model factory implementation
    /// </summary>
    public class GalmeRenContractValueModelFactory : IGalmeRenContractValueModelFactory
    {
        #region Fields

        /// <summary>
        /// Services and factories supplied by dependency injection; the factory only reads them and
        /// keeps no other state.
        /// </summary>
        private readonly IGalmeRenContractValueDetailService _galmeRenContractValueDetailService;
        private readonly IGalmeRenContractValueService _galmeRenContractValueService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly CatalogSettings _catalogSettings;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Receives every dependency through the constructor and stores it unchanged; the parameter
        /// order differs from the field order, but each argument maps to its matching field by
        /// name.
        /// </summary>
        public GalmeRenContractValueModelFactory(IGalmeRenContractValueService galmeRenContractValueService,
                ICustomerService customerService,
                IDateTimeHelper dateTimeHelper,
        CatalogSettings catalogSettings,
                IBaseAdminModelFactory baseAdminModelFactory,
                IElevStageDetailService elevStageDetailService,
                IElevStageService elevStageService,
                IElevAdminModelFactory elevAdminModelFactory,
                ILocalizationService localizationService,
                ILocalizedModelFactory localizedModelFactory,
                IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
                IGalmeRenContractValueDetailService galmeRenContractValueDetailService)
        {
            _galmeRenContractValueService = galmeRenContractValueService;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _catalogSettings = catalogSettings;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevStageDetailService = elevStageDetailService;
            _elevStageService = elevStageService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
            _galmeRenContractValueDetailService = galmeRenContractValueDetailService;
        }

        #endregion Ctor

        #region Utilities

        /// <summary>
        /// Binds a nested detail grid to its parent contract so the grid only requests that
        /// contract's rows; called from the contract edit-model method only when an entity exists.
        /// </summary>
        protected virtual GalmeRenContractValueDetailSearchModel PrepareGalmeRenContractValueDetailSearchModel(GalmeRenContractValueDetailSearchModel searchModel, galmeren_contract_value galmeRenContractValue)
        {
            // Both arguments are required: a null search model or contract throws instead of
            // producing a grid with no parent id.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            if (galmeRenContractValue == null)
                throw new ArgumentNullException(nameof(galmeRenContractValue));

            //prepare search model
            searchModel.GalmeRenContractValueId = galmeRenContractValue.Id;

            // Applies the admin grid's default page size so the nested grid pages like the other
            // admin grids.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        #endregion Utilities


        #region GalmeRenContractValue search model

        /// <summary>
        /// Prepares the filter panel for the cross-contract instalment grid, filling the
        /// paid-status, store, corporation, customer and stage dropdowns before the grid is shown.
        /// </summary>
        public virtual async Task<GalmeRenContractValueDetailSearchModel> PrepareGalmeRenContractValueDetailSearchModelAsync(GalmeRenContractValueDetailSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));
            //prepare page parameters
            searchModel.AvailablePaidOrNotOptions.Add(new SelectListItem() { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
            // The option values are the codes read back in the payments list method: "0" means no
            // paid filter, "1" paid instalments only, "2" unpaid only. Options are appended, so
            // the method expects a search model whose list starts empty.
            searchModel.AvailablePaidOrNotOptions.Add(new SelectListItem() { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.PaidInsalmentsOnly") });
            searchModel.AvailablePaidOrNotOptions.Add(new SelectListItem() { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotPaidInsalmentsOnly") });
            //prepare available trading options
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores, true);
            // Each dropdown is filled through the plugin's admin factory with the same true and
            // null arguments, matching the store list prepared just above.
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations, true, null);
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true, null);
            await _elevAdminModelFactory.PrepareElevStageAsync(searchModel.AvailableStagedOptions, true, null);

            //hide stores list if there is only one store in the system
            searchModel.HideStoresList = _catalogSettings.IgnoreStoreLimitations || searchModel.AvailableStores.SelectionIsNotPossible();
            // The corporation dropdown is hidden on the same rule as stores, when the list offers
            // no real choice; unlike stores, the catalog store-limitation setting plays no part
            // here.
            searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();

            searchModel.SetGridPageSize();

            // Wrapping the model in Task.FromResult and awaiting it returns the same instance that
            // was filled above.
            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Builds the main contract grid: every contract value is loaded and then paged in memory,
        /// so apart from paging no filter in the search model is applied.
        /// </summary>
        public virtual async Task<GalmeRenContractValueListModel> PrepareGalmeRenContractValueListModelAsync(GalmeRenContractValueSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter elevontractValues
            var elevContractValues = await _galmeRenContractValueService.GetAllGalmeRenContractValuesAsync();
            // ToPagedList cuts the full list to the page and page size requested by the grid, and
            // keeps the total count for the pager.
            var galmeRenContractValues = elevContractValues.ToPagedList(searchModel);

            //prepare list model
            return new GalmeRenContractValueListModel().PrepareToGrid(searchModel, galmeRenContractValues, () =>
            {
                // Rows are mapped straight from entity to model with no extra lookups, unlike the
                // detail grids below.
                return galmeRenContractValues.Select(galmeRenContractValue => galmeRenContractValue.ToModel<GalmeRenContractValueModel>());
            });
        }

        /// <summary>
        /// Only page-size defaults are needed for the contract grid, so the model is returned as a
        /// completed task without awaiting anything.
        /// </summary>
        public virtual Task<GalmeRenContractValueSearchModel> PrepareGalmeRenContractValueSearchModelAsync(GalmeRenContractValueSearchModel searchModel)
        {
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            searchModel.SetGridPageSize();
            return Task.FromResult(searchModel);
        }

        #endregion GalmeRenContractValue search model
        #region GalmeRenContractValue detail search model

        /// <summary>
        /// Prepare GalmeRenContractValue detail list model
        /// </summary>
        /// <param name="searchModel">GalmeRenContractValue detail search model</param>
        /// <returns>GalmeRenContractValue detail list model</returns>
        public virtual async Task<GalmeRenContractValueDetailListModel> PrepareGalmeRenContractValueDetailPaymentsListModelAsync(GalmeRenContractValueDetailSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Filter dates are entered in the admin's current time zone and converted to UTC
            // before they are passed on; an empty field stays null and leaves that side of the
            // range open.
            var createdOnFromValue = searchModel.CreatedOnFrom == null ? (DateTime?)null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // The upper bound is shifted one day later after conversion, so a To value at midnight
            // becomes midnight of the following day in UTC and the chosen day itself falls inside
            // the range.
            var createdOnToValue = searchModel.CreatedOnTo == null ? (DateTime?)null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            //prepare selected paid option
            bool? paidInstalmentsOnly = searchModel.SearchPaidOrNotId == 0 ? null : (searchModel.SearchPaidOrNotId == 1);
            // Paging is pushed to the service here, unlike the per-contract list; the grid's page
            // number is 1-based, so page 1 becomes index 0. The paid flag comes from the code
            // above: 0 gives null (all rows), 1 gives true, and 2 or any other value gives false.
            var elevContractValueDetails = await _galmeRenContractValueDetailService.GetAllGalmeRenContractValueDetailAsync(createdOnFromValue, createdOnToValue, searchModel.SearchCustomerId, searchModel.SearchStoreId, 
                searchModel.SearchText, searchModel.SearchStageId, searchModel.SearchCorporationId, searchModel.Page - 1, searchModel.PageSize, paidInstalmentsOnly);

            //prepare grid model
            var model = await new GalmeRenContractValueDetailListModel().PrepareToGridAsync(searchModel, elevContractValueDetails, () =>
            {
                // Each row is mapped asynchronously and costs three lookups: the stage, the
                // stage's projected details, and the parent contract.
                return elevContractValueDetails.SelectAwait(async galmeRenContractValueDetail =>
                {
                    //fill in model values from the entity
                    var galmeRenContractValueDetailModel = galmeRenContractValueDetail.ToModel<GalmeRenContractValueDetailModel>();
                    // The stage name stays null when no stage matches the row's stage id.
                    galmeRenContractValueDetailModel.ElevStageName = (await _elevStageService.GetElevStageByIdAsync(galmeRenContractValueDetail.ElevStageId))?.Name;
                    // The detail name is taken from the stage's projected detail list by matching
                    // the row's detail id; the first match wins, and the name stays null when none
                    // matches.
                    galmeRenContractValueDetailModel.ElevStageDetailName = _elevStageService.GetAllElevStageDetailsProjected(galmeRenContractValueDetail.ElevStageId)
                    ?.Where(sdt => sdt.id == galmeRenContractValueDetail.ElevStageDetailId)?.FirstOrDefault()?.name;
                    // The taxed total is read from the parent contract of this row, looked up by
                    // the row's own parent id, because this grid spans many contracts.
                    var TotalWithTax = (await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId)).TotalWithTax;
                    if (TotalWithTax != null)
                    {
                        // The payment is the contract's taxed total times the row's percentage as
                        // mapped, for example 1000 × 0.25 gives 250; when the total is null,
                        // Payment keeps whatever value the mapping gave it.
                        galmeRenContractValueDetailModel.Payment = TotalWithTax.Value * galmeRenContractValueDetailModel.PaymentPercentage;
                    }
                    return galmeRenContractValueDetailModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare GalmeRenContractValue model
        /// </summary>
        /// <param name="model">GalmeRenContractValue model</param>
        /// <param name="galmeRenContractValue">GalmeRenContractValue </param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>GalmeRenContractValue model</returns>
        public virtual async Task<GalmeRenContractValueModel> PrepareGalmeRenContractValueModelAsync(GalmeRenContractValueModel model,
            galmeren_contract_value galmeRenContractValue, bool excludeProperties = false)
        {
            // The localization callback stays null unless an entity is supplied, and is passed on
            // as is when locales are built.
            Func<GalmeRenContractValueLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenContractValue != null)
            {
                //fill in model values from the entity
                if (model is null)
                {
                    // Entity values are copied only when no model was passed in, so a model that
                    // comes back from a form keeps the values the user entered.
                    model = galmeRenContractValue.ToModel<GalmeRenContractValueModel>();
                }

                // The nested detail grid is linked to this contract only for an existing entity; a
                // new contract has no id to bind to yet.
                PrepareGalmeRenContractValueDetailSearchModel(model.GalmeRenContractValueDetailSearchModel, galmeRenContractValue);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // With both flags turned off, each field holds only the stored translation for
                    // that language, so an untranslated field stays empty rather than showing the
                    // default text.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenContractValue, entity => entity.Name, languageId, false, false);

                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenContractValue, entity => entity.Description, languageId, false, false);

                    locale.Body = await _localizationService.GetLocalizedAsync(galmeRenContractValue, entity => entity.Body, languageId, false, false);
                };
            }

            // The corporation dropdown is filled on every call, so it is available both when
            // creating and when editing a contract.
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations, true, null);

            if (!excludeProperties)
            {
                // Locales are skipped when excludeProperties is true, leaving model.Locales as it
                // was.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        /// <summary>
        /// Prepare paged elevContractValue detail list model
        /// </summary>
        /// <param name="searchModel">GalmeRenContractValue detail search model</param>
        /// <param name="galmeRenContractValue">GalmeRenContractValue </param>
        /// <returns>GalmeRenContractValue detail list model</returns>
        public virtual async Task<GalmeRenContractValueDetailListModel> PrepareGalmeRenContractValueDetailListModelAsync(GalmeRenContractValueDetailSearchModel searchModel, galmeren_contract_value galmeRenContractValue)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (galmeRenContractValue == null)
                throw new ArgumentNullException(nameof(galmeRenContractValue));

            // Every detail of the contract is loaded and then paged in memory, unlike the payments
            // list, which pages in the service.
            var galmeRenContractValueDetailList = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(galmeRenContractValue.Id);
            var galmeRenContractValueDetails = galmeRenContractValueDetailList.ToPagedList(searchModel);

            //prepare grid model
            var model = await new GalmeRenContractValueDetailListModel().PrepareToGridAsync(searchModel, galmeRenContractValueDetails, () =>
            {
                // Rows are enriched the same way as in the payments list: stage name, stage detail
                // name, and a payment built from the parent's taxed total.
                return galmeRenContractValueDetails.SelectAwait(async galmeRenContractValueDetail =>
                {
                    //fill in model values from the entity
                    var galmeRenContractValueDetailModel = galmeRenContractValueDetail.ToModel<GalmeRenContractValueDetailModel>();
                    galmeRenContractValueDetailModel.ElevStageName = (await _elevStageService.GetElevStageByIdAsync(galmeRenContractValueDetail.ElevStageId))?.Name;
                    galmeRenContractValueDetailModel.ElevStageDetailName = _elevStageService.GetAllElevStageDetailsProjected(galmeRenContractValueDetail.ElevStageId)
                    ?.Where(sdt => sdt.id == galmeRenContractValueDetail.ElevStageDetailId)?.FirstOrDefault()?.name;
                    // The total is fetched per row by the row's parent id, although all rows here
                    // share the contract that was passed in.
                    var TotalWithTax = (await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId)).TotalWithTax;
                    if (TotalWithTax != null)
                    {
                        galmeRenContractValueDetailModel.Payment = TotalWithTax.Value * galmeRenContractValueDetailModel.PaymentPercentage;
                    }
                    // Only in this grid is the due date cut to its date part, dropping the time of
                    // day before display.
                    galmeRenContractValueDetailModel.DueDate = galmeRenContractValueDetailModel.DueDate.Date;
                    return galmeRenContractValueDetailModel;
                });
            });

            // Returns the grid model holding the requested page of this contract's detail rows.
            return model;

        }

        /// <summary>
        /// Prepare GalmeRenContractValue detail model
        /// </summary>
        /// <param name="model">GalmeRenContractValue detail model</param>
        /// <param name="galmeRenContractValue">GalmeRenContractValue </param>
        /// <param name="galmeRenContractValueDetail">GalmeRenContractValue detail</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>GalmeRenContractValue detail model</returns>
        public virtual async Task<GalmeRenContractValueDetailModel> PrepareGalmeRenContractValueDetailModelAsync(GalmeRenContractValueDetailModel model,
            galmeren_contract_value galmeRenContractValue, galmeren_contract_value_detail galmeRenContractValueDetail, bool excludeProperties = false)
        {
            // The callback for per-language Name and PaymentCondition stays null when no detail
            // entity is given, as in the contract edit model.
            Func<GalmeRenContractValueDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenContractValueDetail != null)
            {
                //fill in model values from the entity
                if (model is null)
                {
                    // As with contracts, mapping happens only when no model was passed in, so form
                    // input survives a redisplay.
                    model = galmeRenContractValueDetail.ToModel<GalmeRenContractValueDetailModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenContractValueDetail, entity => entity.Name, languageId, false, false);

                    locale.PaymentCondition = await _localizationService.GetLocalizedAsync(galmeRenContractValueDetail, entity => entity.PaymentCondition, languageId, false, false);
                };
            }

            // galmeRenContractValue is dereferenced without a check, so a parent contract must
            // always be supplied, even when a new detail is being created.
            model.GalmeRenContractValueId = galmeRenContractValue.Id;
            // Stage options are loaded before the stage-detail options that depend on them.
            await _elevAdminModelFactory.PrepareElevStageAsync(model.AvailableElevStages, true, null);
            // Detail options are filtered by model.ElevStageId, so this must run after the model
            // is mapped or posted back; a new detail lists the options for whatever stage id the
            // model already holds.
            await _elevAdminModelFactory.PrepareElevStageDetailForParentElevStageAsync(model.AvailableElevStageDetails, model.ElevStageId, false, null);

            if (!excludeProperties)
            {
                // Per-language values are built only when excludeProperties is false, using the
                // callback defined above.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        #endregion GalmeRenContractValue detail search model
    }
}
