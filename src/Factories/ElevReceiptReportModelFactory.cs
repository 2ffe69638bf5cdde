/*
 * Builds the admin-area view models for elev receipt reports and their pledges: search models,
 * paged grid lists and edit models. The search and list methods read filters from a search model,
 * turn local dates into UTC, query the report or pledge services and map each entity to a model
 * with ToModel. The edit-model methods build a model from its entity when the caller passes none,
 * set up a per-language callback that reads stored translations, fill dropdown lists through the
 * admin model factory, and then build the locale list. The protected pledge search helper ties the
 * pledge grid to its parent report through the report's Id.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the elev receipt report model factory implementation
/// </summary>
public class ElevReceiptReportModelFactory : IElevReceiptReportModelFactory
{
    #region Fields

    /// <summary>
    /// Services are supplied through the constructor and kept for the life of the factory; no
    /// method changes them.
    /// </summary>
    private readonly IElevReceiptReportService _elevReceiptReportService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
    private readonly IElevReceiptReportPledgeService _elevReceiptReportPledgeService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevContractService _elevContractService;
    #endregion

    #region Ctor

    public ElevReceiptReportModelFactory(
        IElevContractService elevContractService,
        IElevAdminModelFactory elevAdminModelFactory,
        IDateTimeHelper dateTimeHelper,
        IElevReceiptReportService elevReceiptReportService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
        IElevReceiptReportPledgeService elevReceiptReportPledgeService)
    {
        _elevReceiptReportService = elevReceiptReportService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
        _elevReceiptReportPledgeService = elevReceiptReportPledgeService;
        _elevAdminModelFactory = elevAdminModelFactory;
        _dateTimeHelper = dateTimeHelper;
        _elevContractService = elevContractService;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare elev receipt report pledge search model
    /// </summary>
    /// <param name="searchModel">Elev receipt report pledge search model</param>
    /// <param name="elevReceiptReport">elev receipt report</param>
    /// <returns>Elev receipt report pledge search model</returns>
    protected virtual ElevReceiptReportPledgeSearchModel PrepareElevReceiptReportPledgeSearchModel(ElevReceiptReportPledgeSearchModel searchModel, elev_receipt_report elevReceiptReport)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevReceiptReport == null)
            throw new ArgumentNullException(nameof(elevReceiptReport));

        // The pledge grid on the report edit page filters by this Id, so the grid lists only the
        // pledges of this report.
        searchModel.ElevReceiptReportId = elevReceiptReport.Id;

        // Sets the grid page size defaults on the search model before it reaches the view.
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare elev receipt report search model
    /// </summary>
    /// <param name="searchModel">Elev receipt report search model</param>
    /// <returns>Elev receipt report search model</returns>
    public virtual async Task<ElevReceiptReportSearchModel> PrepareElevReceiptReportSearchModelAsync(ElevReceiptReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Fills the customer and contract filter dropdowns; these calls pass null as the third
        // argument, where the edit model passes the localized Admin.Common.EmptyItemText resource.
        await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true, null);
        await _elevAdminModelFactory.PrepareElevContractAsync(searchModel.Availablecontracts, true, null);
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare elev receipt report list model
    /// </summary>
    /// <param name="searchModel">Elev receipt report search model</param>
    /// <returns>Elev receipt report list model</returns>
    public virtual async Task<ElevReceiptReportListModel> PrepareElevReceiptReportListModelAsync(ElevReceiptReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get parameters to filter elev receipt report
        var startDateValue = searchModel.CreatedOnFrom == null
            ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
        // Both bounds are entered in the current user's time zone and turned into UTC. The upper
        // bound is then moved forward one day, to the start of the day after the chosen date, so
        // reports created at any time on that chosen day lie below it. A missing bound stays null.
        var endDateValue = searchModel.CreatedOnTo == null
            ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
        
        // The grid's page number starts at 1 and the service's page index starts at 0, so page 1
        // is requested as index 0 and page 3 as index 2.
        var elevReceiptReports = await _elevReceiptReportService.GetAllElevReceiptReportsAsync(
            contractId: searchModel.SearchContractId,
            clientId: 0,
            createdFromUtc: startDateValue,
            createdToUtc: endDateValue,
            title: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);
        
        var model = new ElevReceiptReportListModel().PrepareToGrid(searchModel, elevReceiptReports,
           () =>
               elevReceiptReports.Select(elevReceiptReport =>
               {
                   var elevReceiptReportModel = elevReceiptReport.ToModel<ElevReceiptReportModel>();
                   // Each row looks up its contract by ContractId and shows that contract's Title
                   // as ContractName. This runs one lookup for each row of the current page.
                   var contractName =  _elevContractService.GetElevContractByIdAsync(elevReceiptReportModel.ContractId);
                   elevReceiptReportModel.ContractName = contractName.Result.Title;
                   return elevReceiptReportModel;
               }));
        
        return model;
    }

    /// <summary>
    /// Prepare elev receipt report model
    /// </summary>
    /// <param name="model">Elev receipt report model</param>
    /// <param name="elevReceiptReport">Elev receipt report</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev receipt report model</returns>
    public virtual async Task<ElevReceiptReportModel> PrepareElevReceiptReportModelAsync(ElevReceiptReportModel model,
        elev_receipt_report elevReceiptReport, bool excludeProperties = false)
    {
        // Stays null when no report entity is given, so on a create form the locale list is built
        // with a null callback.
        Func<ElevReceiptReportLocalizedModel, int, Task> localizedModelConfiguration = null;
        if (elevReceiptReport != null)
        {
            if (model == null)
            {
                // A model the caller passes in is kept as is, so values from a posted form survive
                // a redisplay; a fresh model is built from the entity only when none is given.
                model = elevReceiptReport.ToModel<ElevReceiptReportModel>();
            }

            // Links the nested pledge search model to this report so that the edit page can load
            // its pledge grid.
            PrepareElevReceiptReportPledgeSearchModel(model.ElevReceiptReportPledgeSearchModel, elevReceiptReport);

            // Runs once for each language that PrepareLocalizedModelsAsync builds a locale for,
            // and copies the four translatable text fields of the report into that locale.
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false flags stop GetLocalizedAsync from falling back to the base value,
                // so a field with no stored translation shows up empty in its language tab.
                locale.Title = await _localizationService.GetLocalizedAsync(elevReceiptReport, entity => entity.Title, languageId, false, false);
                locale.PledgeTitle = await _localizationService.GetLocalizedAsync(elevReceiptReport, entity => entity.PledgeTitle, languageId, false, false);
                locale.Header = await _localizationService.GetLocalizedAsync(elevReceiptReport, entity => entity.Header, languageId, false, false);
                locale.Footer = await _localizationService.GetLocalizedAsync(elevReceiptReport, entity => entity.Footer, languageId, false, false);
            };

        }

        //prepare available Contracts, Elevators, customer representative and Enterprise representative
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        // All four dropdowns use the same localized empty-item text as the contract list above
        // them.
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevators, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomerRepresentatives, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableEnterpriseRepresentatives, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        // When excludeProperties is true, Locales is left as it already is on the model, for
        // example as posted back by the form.
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    /// <summary>
    /// Prepare elev receipt report pledge list model
    /// </summary>
    /// <param name="searchModel">Elev receipt report pledge search model</param>
    /// <param name="elevReceiptReport">Elev receipt report</param>
    /// <returns>Elev receipt report pledge list model</returns>
    public virtual async Task<ElevReceiptReportPledgeListModel> PrepareElevReceiptReportPledgeListModelAsync(ElevReceiptReportPledgeSearchModel searchModel, elev_receipt_report elevReceiptReport)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevReceiptReport == null)
            throw new ArgumentNullException(nameof(elevReceiptReport));

        //get pledges
        var elevReceiptReportPledges = (await _elevReceiptReportPledgeService.GetElevReceiptReportPledgesByElevReceiptReportIdAsync(elevReceiptReport.Id)).ToPagedList(searchModel);
        //prepare grid model
        var model = new ElevReceiptReportPledgeListModel().PrepareToGrid(searchModel, elevReceiptReportPledges,
            () => elevReceiptReportPledges.Select(elevReceiptReportPledge =>
            {
                // Each pledge is mapped directly to its model, with no lookups.
                return elevReceiptReportPledge.ToModel<ElevReceiptReportPledgeModel>();
            }));

        return model;
    }

    /// <summary>
    /// Prepare elev receipt report pledge model
    /// </summary>
    /// <param name="model">Elev receipt report pledge model</param>
    /// <param name="elevReceiptReport">elev receipt report</param>
    /// <param name="elevReceiptReportPledge">Elev receipt report pledge</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev receipt report pledge model</returns>
    public virtual async Task<ElevReceiptReportPledgeModel> PrepareElevReceiptReportPledgeModelAsync(ElevReceiptReportPledgeModel model,
        elev_receipt_report elevReceiptReport, elev_receipt_report_pledge elevReceiptReportPledge, bool excludeProperties = false)
    {
        Func<ElevReceiptReportPledgeLocalizedModel, int, Task> localizedModelConfiguration = null;
        if (elevReceiptReportPledge != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // As with the report model, a model passed in by the caller takes precedence over
                // the entity's values. When the pledge entity is null, the caller has to supply
                // the model.
                model = elevReceiptReportPledge.ToModel<ElevReceiptReportPledgeModel>();
            }

            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Only the Pledge text is translatable here. The false flags again keep
                // untranslated languages empty instead of filling them with the base value.
                locale.Pledge = await _localizationService.GetLocalizedAsync(elevReceiptReportPledge, entity => entity.Pledge, languageId, false, false);
            };
        }

        // The parent report Id is set whether or not a pledge exists, so both new and existing
        // pledge forms post back to the right report. This requires elevReceiptReport to be
        // non-null.
        model.ElevReceiptReportId = elevReceiptReport.Id;

        if (!excludeProperties)
        {
            // The callback is null for a new pledge.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    #endregion
}
