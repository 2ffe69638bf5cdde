/*
 * Builds the admin search, list and edit models for maintenance contract values and their detail
 * (installment) rows from the plugin services. Search models get a grid page size and dropdown
 * lists. List models fetch entities, page them and map each one to a model. Detail rows also get a
 * Payment amount, computed as the parent contract value's TotalWithTax times the row's
 * PaymentPercentage. Edit models are mapped from the entity when the caller passes none, and then
 * get one locale entry per language. The read-only services and settings set in the constructor
 * are the only state the methods share.
 */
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
using Nop.Web.Framework.Models.Extensions;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the ElevMaintenanceContractValue model factory implementation
    /// </summary>
    public class ElevMaintenanceContractValueModelFactory : IElevMaintenanceContractValueModelFactory
    {
        /// <summary>
        /// Dependencies injected by the container and kept for the life of the factory; none of the
        /// methods change them.
        /// </summary>
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Read only by the payments search model, where IgnoreStoreLimitations hides the store
        /// dropdown.
        /// </summary>
        private readonly CatalogSettings _catalogSettings;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageService _elevStageService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
        private readonly IElevMaintenanceContractValueDetailService _elevMaintenanceContractValueDetailService;
        /// <summary>
        /// Stores each injected dependency in its matching field with no checks or extra setup.
        /// </summary>
        public ElevMaintenanceContractValueModelFactory(IElevMaintenanceContractValueService elevMaintenanceContractValueService, ICustomerService customerService, IDateTimeHelper dateTimeHelper, CatalogSettings catalogSettings, IBaseAdminModelFactory baseAdminModelFactory, IElevStageDetailService elevStageDetailService, IElevStageService elevStageService, IElevAdminModelFactory elevAdminModelFactory, ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory, IElevMaintenanceContractValueDetailService elevMaintenanceContractValueDetailService)
        {
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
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
            _elevMaintenanceContractValueDetailService = elevMaintenanceContractValueDetailService;
        }

        /// <summary>
        /// Prepare ElevMaintenanceContractValue detail search model
        /// </summary>
        /// <param name="searchModel">ElevMaintenanceContractValue detail search model</param>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        /// <returns>ElevMaintenanceContractValue detail search model</returns>
        protected virtual ElevMaintenanceContractValueDetailSearchModel PrepareElevMaintenanceContractValueDetailSearchModel(ElevMaintenanceContractValueDetailSearchModel searchModel,
            elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // Links the detail search model to its parent by copying the parent's Id. Later grid
            // requests for detail rows can then name the parent. It is called by
            // PrepareElevMaintenanceContractValueModelAsync and throws if either argument is null.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceContractValue == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContractValue));

            //set the current ElevMaintenanceContractValue identifiers
            searchModel.ElevMaintenanceContractValueId = elevMaintenanceContractValue.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The same instance passed in is changed and returned, so callers may ignore the
            // return value.
            return searchModel;
        }

        /// <summary>
        /// Prepare ElevMaintenanceContractValue detail search model
        /// </summary>
        /// <param name="searchModel">ElevMaintenanceContractValue detail search model</param>
        /// <returns>ElevMaintenanceContractValue detail search model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailSearchModel> PrepareElevMaintenanceContractValueDetailSearchModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel)
        {
            // Prepares the cross-contract payments search page and throws on a null search model.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //fill in paid or not options
            var ss = searchModel.AvailablePaidOrNotOptions;
            // The option values match SearchPaidOrNotId in the payments list: "0" means all rows,
            // "1" means paid only and "2" means unpaid only. The "All" text reuses a core catalog
            // resource key.
            ss.Add(new SelectListItem() { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
            ss.Add(new SelectListItem() { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.PaidInsalmentsOnly") });
            ss.Add(new SelectListItem() { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotPaidInsalmentsOnly") });

            //fill in all lists
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);
            // Corporation and customer dropdowns are filled by the plugin's own admin factory, and
            // stores by the core base factory.
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations);
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers);

            // The store list is hidden when store limitations are switched off in catalog
            // settings, or when the filled list gives the user no real choice. The corporation
            // list is hidden only in the second case.
            searchModel.HideStoresList = _catalogSettings.IgnoreStoreLimitations || searchModel.AvailableStores.SelectionIsNotPossible();
            searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();

            //prepare page parameters
            searchModel.SetGridPageSize();
            // Task.FromResult just wraps the same model, so awaiting it returns the instance that
            // was prepared above.
            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged ElevMaintenanceContractValue list model
        /// </summary>
        /// <param name="searchModel">ElevMaintenanceContractValue search model</param>
        /// <returns>ElevMaintenanceContractValue list model</returns>
        public virtual async Task<ElevMaintenanceContractValueListModel> PrepareElevMaintenanceContractValueListModelAsync(ElevMaintenanceContractValueSearchModel searchModel)
        {
            // Builds one page of contract values filtered by title and throws on a null search
            // model.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get ElevMaintenanceContractValue
            var title = await _elevMaintenanceContractValueService.GetAllElevMaintenanceContractValuesAsync(title:
                searchModel.SearchTitle, pageIndex: 0, pageSize: Int32.MaxValue);

            // Paging uses the grid's Page and PageSize. For example, with 45 matches, a PageSize
            // of 20 and Page 3, rows 41 to 45 are taken.
            var elevMaintenanceContractValues = title.ToPagedList(searchModel);
            //prepare list model
            return new ElevMaintenanceContractValueListModel().PrepareToGrid(searchModel, elevMaintenanceContractValues, () =>
            {
                // Each entity is mapped with ToModel alone, with no computed fields added.
                return elevMaintenanceContractValues.Select(elevMaintenanceContractValue =>
                {
                    //fill in model values from the entity
                    var elevMaintenanceContractValueModel = elevMaintenanceContractValue.ToModel<ElevMaintenanceContractValueModel>();
                    return elevMaintenanceContractValueModel;
                });
            });
        }

        /// <summary>
        /// Prepare ElevMaintenanceContractValue search model
        /// </summary>
        /// <param name="searchModel">ElevMaintenanceContractValue search model</param>
        /// <returns>ElevMaintenanceContractValue search model</returns>
        public virtual Task<ElevMaintenanceContractValueSearchModel> PrepareElevMaintenanceContractValueSearchModelAsync(ElevMaintenanceContractValueSearchModel searchModel)
        {
            // Only the grid page size is set here. Any filter lists this page uses are left as the
            // caller supplied them.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare ElevMaintenanceContractValueDetailPayment list model
        /// </summary>
        /// <param name="searchModel">ElevMaintenanceContractValueDetailPayment search model</param>
        /// <returns>ElevMaintenanceContractValueDetailPayment details list model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailPaymentsListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel)
        {
            // Lists detail rows across all contract values using the payments search filters, and
            // throws on a null search model.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter plans
            var createdOnFromValue = !searchModel.CreatedOnFrom.HasValue ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The To date is converted the same way and then moved one day forward so the whole
            // chosen day is included. Choosing the 10th as To gives an upper bound at the start of
            // the 11th.
            var createdOnToValue = !searchModel.CreatedOnTo.HasValue ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // Unlike the other list methods, paging is done by the service. The grid's 1-based
            // Page becomes a 0-based pageIndex. The paid filter is passed as showHidden: 0 gives
            // null (no filter), 1 gives true and 2 gives false.
            var elevContractValueDetails = await _elevMaintenanceContractValueDetailService.GetAllElevMaintenanceContractValueDetailAsync
                (
                createdOnFromValue, createdOnToValue,
                searchModel.SearchCustomerId,
                searchModel.SearchStoreId,
                searchModel.SearchText,
                searchModel.SearchCorporationId,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize,
                showHidden: searchModel.SearchPaidOrNotId == 0 ? null : (bool?)(searchModel.SearchPaidOrNotId == 1)
                );

            // PrepareToGridAsync is given the async mapping below, so each row's parent lookup is
            // awaited while the grid data is built.
            return await new ElevMaintenanceContractValueDetailListModel().PrepareToGridAsync(searchModel, elevContractValueDetails, () =>
            {
                return elevContractValueDetails.SelectAwait(async elevMaintenanceContractValueDetail =>
                {
                    //fill in model values from the entity
                    var elevMaintenanceContractValueDetailModel = elevMaintenanceContractValueDetail.ToModel<ElevMaintenanceContractValueDetailModel>();
                    // Loads each row's parent contract value by Id, which means one service call
                    // per row on the page.
                    var s = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
                    if (s.TotalWithTax != null)
                    {
                        // Payment is the parent's TotalWithTax times the row's PaymentPercentage.
                        // For example, a total of 1000 with a percentage of 0.25 gives 250. When
                        // TotalWithTax is null, Payment keeps whatever value ToModel mapped.
                        elevMaintenanceContractValueDetailModel.Payment = (decimal)s.TotalWithTax * elevMaintenanceContractValueDetailModel.PaymentPercentage;
                    }
                    return elevMaintenanceContractValueDetailModel;
                });
            });
        }

        /// <summary>
        /// Prepare ElevMaintenanceContractValue model
        /// </summary>
        /// <param name="model">ElevMaintenanceContractValue model</param>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevMaintenanceContractValue model</returns>
        public virtual async Task<ElevMaintenanceContractValueModel> PrepareElevMaintenanceContractValueModelAsync(ElevMaintenanceContractValueModel model,
           elev_maintenance_contract_value elevMaintenanceContractValue, bool excludeProperties = false)
        {
            // This stays null when no entity is given, so the locale entries for a new record are
            // created without loading any per-language values.
            Func<ElevMaintenanceContractValueLocalizedModel, int, Task> localizedModelConfiguration = null;

            // The entity fills the model only when the caller passes no model. A passed model,
            // such as one posted back from a form, keeps its own values. Either way, the detail
            // search model is linked to the entity.
            if (elevMaintenanceContractValue != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = elevMaintenanceContractValue.ToModel<ElevMaintenanceContractValueModel>();
                }

                // Gives the nested detail grid the parent Id and page size it needs to request
                // this contract value's rows.
                PrepareElevMaintenanceContractValueDetailSearchModel(model.ElevMaintenanceContractValueDetailSearchModel, elevMaintenanceContractValue);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Runs once per language and copies that language's localized Name into its
                    // locale entry.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValue, entity => entity.Name, languageId, false, false);
                };
            }

            // Setting excludeProperties to true skips building the Locales collection entirely.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Prepare paged ElevMaintenanceContractValue detail list model
        /// </summary>
        /// <param name="searchModel">ElevMaintenanceContractValue detail search model</param>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        /// <returns>ElevMaintenanceContractValue detail list model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel,
            elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // Lists the detail rows of one given contract value and throws if either argument is
            // null.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceContractValue == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContractValue));

            //get _ElevMaintenanceContractValue_Details
            var elevContractValueDetails = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id);
            // The service returns all detail rows of the parent, and this call cuts out the
            // requested page in memory using the grid's Page and PageSize.
            var elevMaintenanceContractValueDetails = elevContractValueDetails.ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevMaintenanceContractValueDetailListModel().PrepareToGridAsync(searchModel, elevMaintenanceContractValueDetails, () =>
            {
                return elevMaintenanceContractValueDetails.SelectAwait(async elevMaintenanceContractValueDetail =>
                {
                    //fill in model values from the entity
                    var elevMaintenanceContractValueDetailModel = elevMaintenanceContractValueDetail.ToModel<ElevMaintenanceContractValueDetailModel>();
                    // Computes Payment the same way as the payments list: it reloads the parent by
                    // the row's own foreign key and multiplies TotalWithTax by PaymentPercentage.
                    var s = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
                    if (s.TotalWithTax != null)
                    {
                        elevMaintenanceContractValueDetailModel.Payment = (decimal)s.TotalWithTax * elevMaintenanceContractValueDetailModel.PaymentPercentage;
                    }
                    // Drops the time part of the due date so the grid shows only the day. A due
                    // time of 14:30 becomes midnight of the same date.
                    elevMaintenanceContractValueDetailModel.DueDate = elevMaintenanceContractValueDetailModel.DueDate.Date;
                    return elevMaintenanceContractValueDetailModel;
                });
            });

            // Returns the list model built by PrepareToGridAsync, with every row already mapped
            // and its Payment computed.
            return model;
        }

        /// <summary>
        /// Prepare ElevMaintenanceContractValue detail model
        /// </summary>
        /// <param name="model">ElevMaintenanceContractValue detail model</param>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValue detail</param>
        /// <returns>ElevMaintenanceContractValue detail model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailModel> PrepareElevMaintenanceContractValueDetailModelAsync(ElevMaintenanceContractValueDetailModel model,
            elev_maintenance_contract_value elevMaintenanceContractValue, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, bool excludeProperties = false)
        {
            // Stays null when no detail entity is given, so the locales of a new detail row are
            // created empty.
            Func<ElevMaintenanceContractValueDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            // As in the parent model method, the entity fills the model only when no model is
            // passed in.
            if (elevMaintenanceContractValueDetail != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = elevMaintenanceContractValueDetail.ToModel<ElevMaintenanceContractValueDetailModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Runs once per language and loads both localized text fields, Name and
                    // PaymentCondition, of the detail row.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValueDetail, entity => entity.Name, languageId, false, false);
                    locale.PaymentCondition = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValueDetail, entity => entity.PaymentCondition, languageId, false, false);
                };

                // DueDate is copied from the stored entity even when the caller passed a model, so
                // a passed model's due date is replaced by the stored one.
                model.DueDate = elevMaintenanceContractValueDetail.DueDate;
            }

            //set default values for the new model
            model.ElevMaintenanceContractValueId = elevMaintenanceContractValue.Id;

            // Locales are built only when excludeProperties is false. The parent Id set just above
            // is assigned in both the new and the existing case.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }
    }
}
