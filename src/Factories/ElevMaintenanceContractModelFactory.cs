/*
 * Builds the admin view models for elevator maintenance contracts and their conditions, turning
 * entities from the contract service into search, grid and edit models. Search preparation fills
 * dropdown options and the page size. List preparation turns the search filters into query
 * arguments and maps each paged entity into a row model; contract rows also get a customer name
 * and an elevator type name. Edit preparation maps an entity only when no model was passed in,
 * adds per-language values, and fills lookup lists through the injected admin factories, and the
 * contract edit model also scopes its nested condition grid to the same contract id.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using IBaseAdminModelFactory = Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using IElevAdminModelFactory = Nop.Plugin.FenriNia.Ixtetia.Factories.IElevAdminModelFactory;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Stateless apart from the injected services and settings below; every method works only from its
/// arguments and these references.
/// </summary>
public class ElevMaintenanceContractModelFactory : IElevMaintenanceContractModelFactory
{
    #region Fields

    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
    /// <summary>
    /// Fills the plugin's own dropdowns (customers, elevator types, elevators, employees,
    /// manufacturers, contract value types); it is a different factory from _baseAdminModelFactory,
    /// which here only fills the store list.
    /// </summary>
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly ICustomerService _customerService;
    private readonly IElevTypeService _elevTypeService;
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    /// <summary>
    /// Read only in PrepareElevMaintenanceContractModelAsync, to set the auto-numbering flag on the
    /// edit model.
    /// </summary>
    private readonly IxtetiaSettings _ixtetiaSettings;



    #endregion

    #region Ctor

    public ElevMaintenanceContractModelFactory(
        IxtetiaSettings ixtetiaSettings,
        IBaseAdminModelFactory baseAdminModelFactory,
        IElevTypeService elevTypeService,
        ICustomerService customerService,
        IDateTimeHelper dateTimeHelper,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevMaintenanceContractService elevMaintenanceContractService,
        IElevAdminModelFactory elevAdminModelFactory)
    {
        _ixtetiaSettings = ixtetiaSettings;
        _baseAdminModelFactory = baseAdminModelFactory;
        _elevTypeService = elevTypeService;
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevMaintenanceContractService = elevMaintenanceContractService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }
    #endregion

    #region Methods
    #region ElevMaintenanceContractCondition

    /// <summary>
    /// Prepare paged elevMaintenanceContractCondition list model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractCondition search model</param>
    /// <param name="elevMaintenanceContract">ElevMaintenanceContract</param>
    /// <returns>ElevMaintenanceContractCondition list model</returns>
    public virtual async Task<ElevMaintenanceContractConditionListModel> PrepareElevMaintenanceContractConditionListModelAsync(
        ElevMaintenanceContractConditionSearchModel searchModel,
        elev_maintenance_contract elevMaintenanceContract)
    {
        // Both arguments are dereferenced below, so null fails early with a named argument instead
        // of a NullReferenceException.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevMaintenanceContract == null)
            throw new ArgumentNullException(nameof(elevMaintenanceContract));

        //get ElevMaintenanceContractConditiones
        var elevMaintenanceContractConditions= (await _elevMaintenanceContractService.GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(elevMaintenanceContract.Id)).ToPagedList(searchModel);

        //prepare list model
        var model = await new ElevMaintenanceContractConditionListModel().PrepareToGridAsync(searchModel, elevMaintenanceContractConditions, () =>
        {
            // The paged list already holds only the current page, so only those entities are
            // mapped; condition rows need no extra lookups, unlike contract rows.
            return elevMaintenanceContractConditions.SelectAwait(async elevMaintenanceContractCondition =>
            {
                var elevMaintenanceContractConditionModel = elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();

                return elevMaintenanceContractConditionModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevMaintenanceContractCondition model
    /// </summary>
    /// <param name="model">ElevMaintenanceContractCondition model</param>
    /// <param name="elevMaintenanceContract">ElevMaintenanceContract</param>
    /// <param name="elevMaintenanceContractCondition">ElevMaintenanceContractCondition</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevMaintenanceContractCondition model</returns>
    public virtual async Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsync(
        ElevMaintenanceContractConditionModel model,
        elev_maintenance_contract elevMaintenanceContract,
        elev_maintenance_contract_condition elevMaintenanceContractCondition,
        bool excludeProperties = false)
    {
        // Stays null when no condition entity is given, so the locale entries built later carry no
        // stored translations.
        Func<ElevMaintenanceContractConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

        // With an entity, the model is mapped from it only when the caller passed none; a model
        // passed in keeps its values.
        if (elevMaintenanceContractCondition != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false arguments ask for the stored value for that language only, with no
                // fallback to the default text and no two-language check, so an untranslated
                // language shows empty.
                locale.Condition = await _localizationService.GetLocalizedAsync(elevMaintenanceContractCondition, entity => entity.Condition, languageId, false, false);
            };
        }

        // The parent id is set whether or not a condition exists, so a blank form for a new
        // condition is still tied to its contract.
        model.ElevMaintenanceContractId = elevMaintenanceContract.Id;

        // Callers pass excludeProperties as true to keep the Locales already on the model instead
        // of rebuilding them.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        return model;
    }

    /// <summary>
    /// Prepare elevMaintenanceContractCondition search model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractCondition search model</param>
    /// <param name="elevMaintenanceContract">ElevMaintenanceContract</param>
    /// <returns>ElevMaintenanceContractCondition search model</returns>
    protected virtual ElevMaintenanceContractConditionSearchModel PrepareElevMaintenanceContractConditionSearchModel(
        ElevMaintenanceContractConditionSearchModel searchModel,
        elev_maintenance_contract elevMaintenanceContract)
    {
        // Same guards as the list method, since both values are read right after.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevMaintenanceContract == null)
            throw new ArgumentNullException(nameof(elevMaintenanceContract));

        //prepare page parameters
        searchModel.ElevMaintenanceContractId = elevMaintenanceContract.Id;

        //prepare grid
        searchModel.SetGridPageSize();

        // The same instance is returned after being changed in place, so callers may ignore the
        // return value.
        return searchModel;
    }

    /// <summary>
    /// Prepare elevMaintenanceContractCondition model
    /// </summary>
    /// <param name="model">ElevMaintenanceContractCondition model</param>
    /// <param name="elevMaintenanceContract">ElevMaintenanceContract</param>
    /// <param name="elevMaintenanceContractCondition">ElevMaintenanceContractCondition</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevMaintenanceContractCondition model</returns>
    public virtual async Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsyncPrepareElevMaintenanceContractConditionModelAsync(
        ElevMaintenanceContractConditionModel model,
        elev_maintenance_contract elevMaintenanceContract,
        elev_maintenance_contract_condition elevMaintenanceContractCondition,
        bool excludeProperties = false)
    {
        // Repeats the steps of PrepareElevMaintenanceContractConditionModelAsync line for line; a
        // change made to one is not carried into the other.
        Func<ElevMaintenanceContractConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevMaintenanceContractCondition != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.Condition = await _localizationService.GetLocalizedAsync(elevMaintenanceContractCondition, entity => entity.Condition, languageId, false, false);
            };
        }

        model.ElevMaintenanceContractId = elevMaintenanceContract.Id;

        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        return model;
    }

    #endregion
    
    #region ElevMaintenanceContract

    /// <summary>
    /// Prepare elevMaintenanceContract search model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContract search model</param>
    /// <returns>ElevMaintenanceContract search model</returns>
    public virtual async Task<ElevMaintenanceContractSearchModel> PrepareElevMaintenanceContractSearchModelAsync(ElevMaintenanceContractSearchModel searchModel)
    {
        // Options are appended, not replaced, so the method expects empty option lists on the
        // model it receives.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Option values form a three-state filter read by
        // PrepareElevMaintenanceContractListModelAsync: 0 means no filter, 1 means approved only
        // and 2 means not approved only; the "All" text is borrowed from a core catalog resource.
        searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.ApprovedByCustomerOnly") });
        searchModel.AvailableApprovedByCustomerOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.NotApprovedByCustomerOnly") });

        // Same 0/1/2 scheme for owner approval, decoded the same way in the list method.
        searchModel.AvailableApprovedByOwnerOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableApprovedByOwnerOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.ApprovedByOwnerOnly") });
        searchModel.AvailableApprovedByOwnerOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Quote.NotApprovedByOwnerOnly") });

        //prepare available customers
        await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true);

        //prepare available elevator types
        await _elevAdminModelFactory.PrepareElevTypeAsync(searchModel.AvailableElevTypes, true);

        //prepare available elevators
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(searchModel.AvailableElevators, true);
        
        //prepare page parameters
        searchModel.SetGridPageSize();

        // Dropdowns are filled with the extra argument true, unlike the edit form, which passes an
        // empty-item text instead.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elevMaintenanceContract list model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContract search model</param>
    /// <returns>ElevMaintenanceContract list model</returns>
    public virtual async Task<ElevMaintenanceContractListModel> PrepareElevMaintenanceContractListModelAsync(ElevMaintenanceContractSearchModel searchModel)
    {
        // Every filter and the paging values are read from this model, so it must not be null.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //Prepare datetimes for query
        DateTime? createdOnFromValue = searchModel.CreatedOnFrom == null ? null : (DateTime?)(searchModel.CreatedOnFrom); 
        // Moves the upper bound past the whole chosen day: a To value of day D at 00:00 is sent as
        // D+1 at 00:00, so contracts created later on day D still fall before the bound.
        DateTime? createdOnToValue =  searchModel.CreatedOnTo == null ? null : (DateTime?)(searchModel.CreatedOnTo).Value.AddDays(1); 
        // The grid page is 1-based and the service takes a 0-based pageIndex, hence Page - 1
        // below; each approval filter maps 0 to null, 1 to true and 2 to false, so selecting 2 for
        // owner approval sends approvedByOwner false.
        string searchTitle = searchModel.SearchTitle;

        
        
        //get elevMaintenanceContractes
        var elevMaintenanceContractes = await _elevMaintenanceContractService.GetAllElevMaintenanceContractsAsync(
            customerId: searchModel.SearchCustomertId,
            contractNum:searchModel.SearchContractNum,
            elevTypeId: searchModel.SearchElevTypeId,
            createdOnFromValue: createdOnFromValue,
            createdOnToValue: createdOnToValue,
            title: searchTitle,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize,
            approvedByCustomer: searchModel.SearchApprovedByCustomerId == 0 ? null : (searchModel.SearchApprovedByCustomerId == 1),
            approvedByOwner: searchModel.SearchApprovedByOwnerId == 0 ? null : (searchModel.SearchApprovedByOwnerId == 1));

        //prepare list model
        var model = await new ElevMaintenanceContractListModel().PrepareToGridAsync(searchModel, elevMaintenanceContractes, () =>
        {
            // Each row costs a customer lookup and an elevator type lookup, so a full page issues
            // two service calls per contract.
            return elevMaintenanceContractes.SelectAwait(async elevMaintenanceContract =>
            {
                //fill in model values from the entity
                var elevMaintenanceContractModel = elevMaintenanceContract.ToModel<ElevMaintenanceContractModel>();
                // The customer is fetched by id and then turned into a display name in two awaited
                // steps.
                elevMaintenanceContractModel.CustomerName=await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId));
                var elevTyp = await _elevTypeService.GetElevTypeByIdAsync(elevMaintenanceContractModel.ElevTypeId);
                // A missing elevator type leaves the name null, so the row shows a blank instead
                // of throwing.
                elevMaintenanceContractModel.ElevTypeName = elevTyp?.Name;        
                return elevMaintenanceContractModel;
            });
        });

        // The list model keeps the paging totals from the service result together with the mapped
        // rows.
        return model;
    }

    /// <summary>
    /// Prepare elevMaintenanceContract model
    /// </summary>
    /// <param name="model">ElevMaintenanceContract model</param>
    /// <param name="elevMaintenanceContract">ElevMaintenanceContract</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevMaintenanceContract model</returns>
    public virtual async Task<ElevMaintenanceContractModel> PrepareElevMaintenanceContractModelAsync(
        ElevMaintenanceContractModel model,
        elev_maintenance_contract elevMaintenanceContract, 
        bool excludeProperties = false)
    {
        // Remains null for a new contract, so its locale entries get no stored Title values.
        Func<ElevMaintenanceContractLocalizedModel, int, Task> localizedModelConfiguration = null;

        // Only an existing contract gets a nested condition grid, because a new one has no id yet
        // for conditions to point to.
        if (elevMaintenanceContract != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in (one already holding user input) is left as is; only a missing
                // one is rebuilt from the entity.
                model = elevMaintenanceContract.ToModel<ElevMaintenanceContractModel>();
            }

            //prepare nested search model
            PrepareElevMaintenanceContractConditionSearchModel(model.ElevMaintenanceContractConditionSearchModel, elevMaintenanceContract);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Same no-fallback lookup as for conditions: a language without its own Title
                // yields no value.
                locale.Title = await _localizationService.GetLocalizedAsync(elevMaintenanceContract, entity => entity.Title, languageId, false, false);
            };
        }

        //auto generate the contract number
        if (elevMaintenanceContract == null)
        {
            // Every preparation of a new-contract form asks the service for a fresh number, so
            // reloading the form calls the generator again.
            model.MaintenanceContractNum=await _elevMaintenanceContractService.GenerateMaintenanceContractNumberAsync();
        }

        // Copies the automatic-numbering setting into the model on every call, for both new and
        // existing contracts.
        if (_ixtetiaSettings.MaintenanceContractAutomaticNumbering)
        {
            model.MaintenanceContractAutoNumber = true;

        }
        else
        {
            model.MaintenanceContractAutoNumber = false;
        }

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        
        //prepare available customers
        await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers,defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        //prepare available elevator types
        await _elevAdminModelFactory.PrepareElevTypeAsync(model.AvailableElevatorTypes, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        //prepare available maintenance managers
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        //prepare available elevator manufacturers
        await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        //prepare available maintenance contract value types
        await _elevAdminModelFactory.PrepareElevMaintenanceContractValueAsync(model.AvailableElevMaintenanceContractValues, defaultItemText: await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));


        // When excludeProperties is true the Locales already on the model are kept instead of
        // being rebuilt.
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // Lookup lists are rebuilt on every call, even when the model was passed in, so a returned
        // form always has its dropdown items.
        return model;
    }
    #endregion


    #endregion
}
