/*
 * Builds the admin view models for elevator stages and their per-stage detail records: search
 * forms, paged grids and create/edit forms. Search preparation fills the stopped, finished and
 * contract dropdowns, and list preparation turns those dropdown values back into nullable filters
 * before querying and paging. Each grid row is enriched with lookups for the contract, elevator,
 * stage, stop and door types, and the names of responsible people. Edit preparation copies the
 * entity, sets up per-language fields and the nested detail search bound to the stage. It then
 * fills every selection list, whether the form is for create or edit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the elevStage model factory implementation
/// </summary>
public class ElevStageModelFactory : IElevStageModelFactory
{
    #region Fields

    /// <summary>
    /// Services injected through the constructor; the list and edit methods use them to resolve ids
    /// on stages and details into display names and dropdown items.
    /// </summary>
    private readonly IElevStageService _elevStageService;
    private readonly IElevStageTypeService _elevStageTypeService;
    private readonly IElevStopTypeService _elevStopTypeService;
    private readonly IElevDoorTypeService _elevDoorTypeService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
    private readonly IElevStageDetailService _elevStageDetailService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevContractService _elevContractService;
    private readonly ICustomerService _customerService;
    private readonly IElevGenElevatorService _elevGenElevatorService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IDateTimeHelper _dateTimeHelper;

    #endregion

    #region Ctor

    /// <summary>
    /// Parameter order differs from field order; each argument is stored as-is with no null checks,
    /// so a missing dependency only fails when first used.
    /// </summary>
    public ElevStageModelFactory(
        IElevStageTypeService elevStageTypeService,
        IElevStopTypeService elevStopTypeService,
        IElevDoorTypeService elevDoorTypeService,
        IDateTimeHelper dateTimeHelper,
        IGenericAttributeService genericAttributeService,
        IElevContractService elevContractService,
        ICustomerService customerService,
        IElevGenElevatorService elevGenElevatorService,
        IElevAdminModelFactory elevAdminModelFactory,
        IElevStageService elevStageService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
        IElevStageDetailService elevStageDetailService)
    {
        _elevStageTypeService = elevStageTypeService;
        _elevStopTypeService = elevStopTypeService;
        _elevDoorTypeService = elevDoorTypeService;
        _dateTimeHelper = dateTimeHelper;
        _genericAttributeService = genericAttributeService;
        _elevContractService = elevContractService;
        _customerService = customerService;
        _elevGenElevatorService = elevGenElevatorService;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevStageService = elevStageService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
        _elevStageDetailService = elevStageDetailService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare elevStage detail search model
    /// </summary>
    /// <param name="searchModel">Elev stage detail search model</param>
    /// <param name="elevStage">elevStage</param>
    /// <returns>Elev stage detail search model</returns>
    protected virtual ElevStageDetailSearchModel PrepareElevStageDetailSearchModel(ElevStageDetailSearchModel searchModel, elev_stage elevStage)
    {
        // Both arguments are required; the search model is mutated and returned, not copied.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStage == null)
            throw new ArgumentNullException(nameof(elevStage));

        // Binds the nested detail grid to this stage so its paging requests carry the parent id
        // that the detail list method needs.
        searchModel.ElevStageId = elevStage.Id;
        //prepare page parameters
        searchModel.SetGridPageSize();
        // Returns the same instance it was given, so callers may ignore the result.
        return searchModel;
    }

    #endregion
    
    #region Methods

    /// <summary>
    /// Prepare elevStage search model
    /// </summary>
    /// <param name="searchModel">ElevStageSearchModel</param>
    /// <returns>ElevStageSearchModel</returns>
    public virtual async Task<ElevStageSearchModel> PrepareElevStageSearchModelAsync(
        ElevStageSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
           
        // Option values must match the switch in the list method: "0" (All) maps to no filter, "2"
        // to working (not stopped), "1" to stopped. Display order is All, working, stopped,
        // regardless of numeric value.
        searchModel.AvailableStopedOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableStopedOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage.WorkingStages") });
        searchModel.AvailableStopedOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage.StoppedStages") });

        // Same scheme as the stopped options: "1" is finished, "2" is not finished, "0" means no
        // finished filter.
        searchModel.AvailableFinishedOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableFinishedOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage.FinishedStages") });
        searchModel.AvailableFinishedOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage.NotFinishedStages") });

        // Fills the contract filter with the flag set to true but, unlike the edit form, passes no
        // empty-item text.
        await _elevAdminModelFactory.PrepareElevContractAsync(searchModel.AvailableContracts, true);

        //prepare page parameters
        searchModel.SetGridPageSize();

        // The model is returned with options appended; calling this twice on one instance would
        // duplicate the options.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elevStage list model
    /// </summary>
    /// <param name="searchModel">Elev stage search model</param>
    /// <returns>Elev stage list model</returns>
    public virtual async Task<ElevStageListModel> PrepareElevStageListModelAsync(ElevStageSearchModel searchModel)
    {
        // The search model supplies both filters and paging, so it cannot be null.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get parameters to filter elevStages
        bool? searchIsStoped = searchModel.SearchStoppedId switch { 1 => true, 2 => false, _ => null, };
        // Like the stopped mapping just above, 1 gives true, 2 gives false and anything else,
        // including 0 for All, gives null. For example, SearchFinishedId 2 asks the service for
        // unfinished stages only.
        bool? searchIsFinished = searchModel.SearchFinishedId switch { 1 => true, 2 => false, _ => null, };

        //get elevStages
        var elevStages = (await _elevStageService.GetAllElevStagesAsync(
            isStoped: searchIsStoped,
            isFinished: searchIsFinished,
            contractId: searchModel.SearchContractId,
            createdFromUtc: searchModel.CreatedOnFrom,
            createdToUtc: searchModel.CreatedOnTo,
            searchText: searchModel.SearchText)).ToPagedList(searchModel);

        //prepare grid model
        var model = await new ElevStageListModel().PrepareToGridAsync(searchModel, elevStages, () =>
        {
            // Projection runs only over the current page produced by ToPagedList, so the per-row
            // lookups below are limited to the page size.
            return elevStages.SelectAwait(async elevStage =>
            {
                //fill in model values from the entity
                var elevStageModel = elevStage.ToModel<ElevStageModel>();
                // A contract id that resolves to nothing leaves ContractName null instead of
                // throwing.
                elevStageModel.ContractName = (await _elevContractService.GetElevContractByIdAsync(elevStage.ContractId))?.Title;

                // The technical manager's name is built from stored first and last name
                // attributes, not from the customer service name helper used for technicians.
                var techEntity = await _customerService.GetCustomerByIdAsync(elevStage.TechnicalDepManagerId);
                var fname = await _genericAttributeService.GetAttributeAsync<string>(techEntity, NopCustomerDefaults.FirstNameAttribute);
                var lname = await _genericAttributeService.GetAttributeAsync<string>(techEntity, NopCustomerDefaults.LastNameAttribute);
                // Plain concatenation: a set first name with no last name yields the first name
                // followed by a trailing space, and with neither set the result is a single space.
                var fullname = fname + " " + lname;
                elevStageModel.TechnicalName = fullname;

                // Missing elevator gives a null name, same pattern as the contract.
                elevStageModel.ElevatorName = (await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevStage.ElevGenElevatorId))?.Name;
                // The stored start date is passed to the date-time helper as a local-kind value to
                // obtain UTC; a null date stays null.
                elevStageModel.StartDateUtc = elevStage.StartDateUtc == null ? (DateTime?)null 
                    : _dateTimeHelper.ConvertToUtcTime(elevStage.StartDateUtc.Value, DateTimeKind.Local);
                // End date gets the same treatment as the start date.
                elevStageModel.EndDateUtc = elevStage.EndDateUtc == null ? (DateTime?)null
                    : _dateTimeHelper.ConvertToUtcTime(elevStage.EndDateUtc.Value, DateTimeKind.Local);
                // Each row model is returned to the grid builder, which awaits the asynchronous
                // sequence.
                return elevStageModel;
            });
        });

        // The list model carries the mapped rows plus the paging totals from the paged list.
        return model;
    }

    /// <summary>
    /// Prepare elevStage model
    /// </summary>
    /// <param name="model">Elev stage model</param>
    /// <param name="elevStage">Elev stage</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev stage model</returns>
    public virtual async Task<ElevStageModel> PrepareElevStageModelAsync(ElevStageModel model, elev_stage elevStage, bool excludeProperties = false)
    {
        // Stays null when creating a new stage, so localized entries are prepared with no
        // per-language values copied in.
        Func<ElevStageLocalizedModel, int, Task> localizedModelConfiguration = null;

        // A non-null entity means editing; otherwise the model is prepared for creating a stage.
        if (elevStage != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in by the caller is kept with its own values; only when none is
                // given is it built from the entity.
                model = elevStage.ToModel<ElevStageModel>();
            }
            // Dates are always overwritten from the entity, even on a caller-supplied model, using
            // the same local-to-UTC conversion as the grid.
            model.StartDateUtc = elevStage.StartDateUtc == null ? (DateTime?)null
                : _dateTimeHelper.ConvertToUtcTime(elevStage.StartDateUtc.Value, DateTimeKind.Local);
            model.EndDateUtc = elevStage.EndDateUtc == null ? (DateTime?)null
                : _dateTimeHelper.ConvertToUtcTime(elevStage.EndDateUtc.Value, DateTimeKind.Local);

            // Captures the entity and is invoked once per language to copy that language's stored
            // Name into the locale entry.
            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.Name = await _localizationService.GetLocalizedAsync(elevStage, entity => entity.Name, languageId, false, false);
            };

            //prepare nested search model
            PrepareElevStageDetailSearchModel(model.ElevStageDetailSearchModel, elevStage);
        }

        // From here on the code runs for both create and edit, so when no entity is given the
        // caller must supply a non-null model. Each list gets an empty first item using the shared
        // empty-item text.
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        // One employee source feeds three separate dropdowns: technical manager, financial manager
        // and branch manager.
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicalDepManagers, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableFinantialDepManagers, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableBranchManagers, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        // Locales are skipped when excludeProperties is true, leaving whatever the caller's model
        // already held.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // Returns the model that was given, or the one built from the entity.
        return model;
    }

    #endregion

    #region Detail

    /// <summary>
    /// Prepare paged Elev stage detail list model
    /// </summary>
    /// <param name="searchModel">Elev stage detail search model</param>
    /// <param name="elevStage">Elev stage</param>
    /// <returns>Elev stage list model</returns>
    public virtual async Task<ElevStageDetailListModel> PrepareElevStageDetailListModelAsync(ElevStageDetailSearchModel searchModel, elev_stage elevStage)
    {
        // The detail grid is always scoped to one stage, so both the search model and the stage
        // are required.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStage == null)
            throw new ArgumentNullException(nameof(elevStage));

        //get elevStage details
        var elevStageDetails =(await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(elevStage.Id))
            .ToPagedList(searchModel);

        //prepare grid model
        var model = await new ElevStageDetailListModel().PrepareToGridAsync(searchModel, elevStageDetails, () =>
        {
            // As with stages, lookups run only for the rows on the current page.
            return elevStageDetails.SelectAwait(async elevStageDetail =>
            {
                //fill in model values from the entity
                var elevStageModel = elevStageDetail.ToModel<ElevStageDetailModel>();
                // Detail dates are copied unchanged, unlike stage dates, which go through the
                // local-to-UTC conversion.
                elevStageModel.StageStartDateUtc = elevStageDetail.StageStartDateUtc == null ? (DateTime?)null
                    : elevStageDetail.StageStartDateUtc.Value;
                elevStageModel.StageEndDateUtc = elevStageDetail.StageEndDateUtc == null ? (DateTime?)null
                    : elevStageDetail.StageEndDateUtc.Value;
                // The stage type id is passed as-is, while stop and door type ids are nullable and
                // fall back to 0 below.
                elevStageModel.ElevStageTypeName = (await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.ElevStageTypeId))?.Name;
                // A null stop type id is looked up as 0; an unresolved lookup leaves the name null
                // through the null-conditional access.
                elevStageModel.ElevStopTypeName = (await _elevStopTypeService.GetElevStopTypeByIdAsync(elevStageDetail.ElevStopTypeId??0))?.Name;
                // Door type follows the same 0 fallback as the stop type.
                elevStageModel.ElevDoorTypeName = (await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevStageDetail.ElevDoorTypeId??0))?.Name;
                var technician = await _customerService.GetCustomerByIdAsync(elevStageDetail.TechnicianId);
                // The technician's name comes from the customer service name helper rather than
                // from manual attribute concatenation.
                elevStageModel.TechnicianName = await _customerService.GetCustomerFullNameAsync(technician);
                return elevStageModel;
            });
        });

        // Returns the grid model with mapped detail rows and paging totals.
        return model;
    }

    /// <summary>
    /// Prepare elevStagedetail model
    /// </summary>
    /// <param name="model">Elev stage detail model</param>
    /// <param name="elevStage">Elev stage</param>
    /// <param name="elevStageDetail">Elev stage detail</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev stage detail model</returns>
    public virtual async Task<ElevStageDetailModel> PrepareElevStageDetailModelAsync(ElevStageDetailModel model, elev_stage elevStage, elev_stage_detail elevStageDetail, bool excludeProperties = false)
    {
        // Null for a new detail, so no StageNote translations are copied.
        Func<ElevStageDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        // A non-null detail means editing an existing record.
        if (elevStageDetail != null)
        {
            //fill in model values from the entity
            if (model is null)
            {
                // Built from the entity only when the caller supplies no model.
                model = elevStageDetail.ToModel<ElevStageDetailModel>();
            }
            // Detail dates are reset from the entity without conversion, even on a supplied model.
            model.StageStartDateUtc = elevStageDetail.StageStartDateUtc == null ? (DateTime?)null
                : elevStageDetail.StageStartDateUtc.Value;
            model.StageEndDateUtc = elevStageDetail.StageEndDateUtc == null ? (DateTime?)null
                : elevStageDetail.StageEndDateUtc.Value;

            // Invoked per language to copy the stored StageNote for that language.
            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.StageNote = await _localizationService.GetLocalizedAsync(elevStageDetail, entity => entity.StageNote, languageId, false, false);
            };
        }

        // The parent stage is required even for an existing detail, and its id always overwrites
        // the model's ElevStageId.
        model.ElevStageId = elevStage.Id;
        // A new detail starts with IsWorking set to true; an existing detail keeps the value
        // mapped from the entity or supplied by the caller.
        if (elevStageDetail == null)
        {
            model.IsWorking = true;
        }

        // Lookup lists are filled for both create and edit, each led by the empty-item text.
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevStageTypesAsync(model.AvailableElevStageTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevStopTypesAsync(model.AvailableElevStopTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.AvailableElevDoorTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        // When excludeProperties is true, the locale list is left untouched.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // Returns the prepared detail model, reusing the caller's instance when one was given.
        return model;
    }

    #endregion
}
