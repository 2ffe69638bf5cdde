/*
 * Builds the admin view models for elev_gen_elevator records: the search form, the paged grid rows
 * and the create/edit form. Each public method takes a model, fills it and returns the same
 * instance, and only reads the injected services, so calls can come in any order. Dropdown lists
 * come from the plugin's elevator admin factory and the base admin factory. Grid rows are mapped
 * from entities, and their ids are then turned into display names through the quote, customer,
 * product and type services. The grid's date filter is converted from the user's time zone to UTC
 * before the service query runs.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// elev_gen_elevator model factory implementation
/// </summary>
public class ElevGenElevatorModelFactory : IElevGenElevatorModelFactory
{
    #region Field
    /// <summary>
    /// Each service is injected once and read in the methods below, mainly to turn stored ids into
    /// display names.
    /// </summary>
    private readonly IProductService _productService;
    private readonly ICustomerService _customerService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevGenElevatorService _elevGenElevatorService;
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    /// <summary>
    /// Fills the plugin's own select lists, such as corporations, quotes and elevator types, for
    /// both the search form and the edit form.
    /// </summary>
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevQuoteService _elevQuoteService;
    private readonly IElevMachineTypeService _elevMachineTypeService;
    private readonly IElevTypeService _elevTypeService;
    private readonly IElevBuildTypeService _elevBuildTypeService;
    #endregion

    #region Ctor
    /// <summary>
    /// Assignments match fields by name, so the parameter order does not matter. Nothing is checked
    /// for null here, so a missing service only fails when a method calls it.
    /// </summary>
    public ElevGenElevatorModelFactory(IElevTypeService elevTypeService,
        IElevBuildTypeService elevBuildTypeService,
        IElevMachineTypeService elevMachineTypeService,
        IElevQuoteService elevQuoteService,
        IProductService productService,
        IBaseAdminModelFactory baseAdminModelFactory,
        IElevAdminModelFactory elevAdminModelFactory,
        ICustomerService customerService, 
        IDateTimeHelper dateTimeHelper, 
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory, 
        IElevGenElevatorService elevGenElevatorService)
    {
        _elevTypeService = elevTypeService;
        _elevBuildTypeService = elevBuildTypeService;
        _elevMachineTypeService = elevMachineTypeService;
        _elevQuoteService = elevQuoteService;
        _productService = productService;
        _baseAdminModelFactory = baseAdminModelFactory;
        _elevAdminModelFactory = elevAdminModelFactory;
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevGenElevatorService = elevGenElevatorService;
    }
    #endregion

    #region Utilities
    /// <summary>
    /// Prepare add product search model
    /// </summary>
    /// <param name="searchModel">Add product search model</param>
    /// <returns>Add product search model</returns>
    public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
    {
        // A null model is rejected instead of being replaced, because the caller owns the instance
        // and renders it afterwards.
        if (searchModel is null)
            throw new ArgumentNullException(nameof(searchModel));

        // Each call fills the list passed to it on the search model, so those Available lists must
        // already exist.
        await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
        await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

        // Uses the popup grid page size, not the main-grid size set in
        // PrepareElevGenElevatorSearchModelAsync.
        searchModel.SetPopupGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare elev_gen_elevator search model
    /// </summary>
    /// <param name="searchModel">elev_gen_elevator search model</param>
    /// <returns>elev_gen_elevator search model</returns>
    public virtual async Task<ElevGenElevatorSearchModel> PrepareElevGenElevatorSearchModelAsync(ElevGenElevatorSearchModel searchModel)
    {
        if (searchModel is null)
            throw new ArgumentNullException(nameof(searchModel));

        // These filter dropdowns get no extra arguments, unlike the edit-form lists, which ask for
        // an empty first item with localized text.
        await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations);
        await _elevAdminModelFactory.PrepareElevMachineTypeAsync(searchModel.AvailableElevMachines);
        await _elevAdminModelFactory.PrepareElevTypeAsync(searchModel.AvailableElevTypes);
        await _elevAdminModelFactory.PrepareElevQuotesAsync(searchModel.AvailableQuotes);
        await _elevAdminModelFactory.PrepareElevBuildTypeAsync(searchModel.AvailableElevBuildTypes);

        // When the corporation list offers no real choice, the filter is hidden, so the user is
        // not shown a dropdown with nothing to pick.
        searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();

        //prepare page parameters
        searchModel.SetGridPageSize();

        // Wrapping the value in Task.FromResult still returns the same searchModel instance.
        return await Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elev_gen_elevator list model
    /// </summary>
    /// <param name="searchModel">elev_gen_elevator search model</param>
    /// <returns>elev_gen_elevator list model</returns>
    public virtual async Task<ElevGenElevatorListModel> PrepareElevGenElevatorListModelAsync(ElevGenElevatorSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Dates typed in the filter are in the current user's time zone. They become UTC because
        // the service filter receives UTC values.
        var createdOnFromValue = searchModel.CreatedOnFrom == null ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

        // Adding one day moves the upper bound to the end of the chosen day. For example, a To
        // value of midnight local time in a UTC+2 zone becomes 22:00 UTC the day before, and the
        // added day brings it to 22:00 UTC on the chosen day, so records created later that day
        // still fall within the range.
        var createdToFromValue = searchModel.CreatedOnTo == null ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

        //get ElevGenElevator
        var elevGenElevators = await _elevGenElevatorService.GetAllElevGenElevatorsAsync
                                                            (
                                                         corporationId: searchModel.SearchCorporationId,
                                                         elevTypeId: searchModel.SearchElevTypeId,
                                                         elevBuildTypeId: searchModel.SearchElevBuildTypeId,
                                                         elevMachineId: searchModel.SearchElevMachineId,
                                                         quoteId: searchModel.SearchQuoteId,
                                                         createdOnFrom: createdOnFromValue,
                                                         createdOnTo: createdToFromValue,
                                                         searchText: searchModel.SearchText,
                                                         pageIndex: searchModel.Page - 1,
                                                         pageSize: searchModel.PageSize
                                                     );
        // prepare list model
        var model = await new ElevGenElevatorListModel().PrepareToGridAsync(searchModel, elevGenElevators, () =>
        {
            // Rows are projected lazily and built when PrepareToGridAsync reads them. Each row
            // makes up to seven service calls: quote, customer, full name, product, machine type,
            // elevator type and build type.
            return elevGenElevators.SelectAwait(async elevGenElevator =>
            {
                //fill in model values from the entity
                var elevGenElevatorModel = elevGenElevator.ToModel<ElevGenElevatorModel>();
                //CustomerID
                var customerId = await _elevQuoteService.GetElevQuoteByIdAsync(elevGenElevatorModel.QuoteId);
                // An entry whose QuoteId has no matching quote is shown without a customer.
                elevGenElevatorModel.CustomerId = customerId?.CustomerId ?? 0;

                //customerName
                var customerFullName = await _customerService.GetCustomerByIdAsync(elevGenElevatorModel.CustomerId);
                // The full name is only asked for when the customer lookup found a customer.
                var name = customerFullName == null ? null : await _customerService.GetCustomerFullNameAsync(customerFullName);
                // The name stays null when no customer was found, and this includes the CustomerId
                // 0 fallback used for a missing quote.
                elevGenElevatorModel.CustomerName = name;

                //elevGenElevatorModel
                elevGenElevatorModel.ProductName = (await _productService.GetProductByIdAsync(elevGenElevator.ProductId))?.Name;

                //ElevMachineName
                elevGenElevatorModel.ElevMachineName = (await _elevMachineTypeService.GetElevMachineTypeByIdAsync(elevGenElevator.ElevMachineId))?.Name;

                //elevTypeName
                elevGenElevatorModel.ElevTypeName = (await _elevTypeService.GetElevTypeByIdAsync(elevGenElevator.ElevTypeId))?.Name;

                //elevBuildTypeName
                elevGenElevatorModel.ElevBuildTypeName = (await _elevBuildTypeService.GetElevBuildTypeByIdAsync(elevGenElevator.ElevBuildTypeId))?.Name;

                // A row whose product, machine, type or build type id matches nothing keeps that
                // name null instead of failing.
                return elevGenElevatorModel;
            });
        });
        // Besides the rows, the grid model carries the paging data of the paged result, which the
        // grid needs for its page controls.
        return model;
    }

    /// <summary>
    /// Prepare elev_gen_elevator model
    /// </summary>
    /// <param name="model">elev_gen_elevator model</param>
    /// <param name="elevGenElevator">elev_gen_elevator</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>elev_gen_elevator model</returns>
    public virtual async Task<ElevGenElevatorModel> PrepareElevGenElevatorModelAsync(ElevGenElevatorModel model, 
        elev_gen_elevator elevGenElevator, bool excludeProperties = false)
    {
        // Stays null when no entity is given, as on the create form, so no stored localized values
        // are read.
        Func<ElevGenElevatorLocalizedModel, int, Task> localizedModelConfiguration = null;
        // When elevGenElevator is null, the caller must supply model, because later steps use it
        // directly.
        if (elevGenElevator != null)
        {
            //fill in model values from the entity
            model ??= elevGenElevator.ToModel<ElevGenElevatorModel>();
            // The product name is refreshed even when a posted-back model is passed in. The ??=
            // above only maps from the entity when model is null, so values the user entered are
            // kept.
            model.ProductName = (await _productService.GetProductByIdAsync(elevGenElevator.ProductId))?.Name;

            //set localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // returnDefaultValue is passed as false, so a language without its own translation
                // shows an empty field instead of the base value. ensureTwoPublishedLanguages is
                // also false, so this works with a single language.
                locale.Name = await _localizationService.GetLocalizedAsync(elevGenElevator, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevGenElevator, entity => entity.Description, languageId, false, false);
                locale.StopNames = await _localizationService.GetLocalizedAsync(elevGenElevator, entity => entity.StopNames, languageId, false, false);
                locale.Electricity = await _localizationService.GetLocalizedAsync(elevGenElevator, entity => entity.Electricity, languageId, false, false);
                locale.WellBuildOf = await _localizationService.GetLocalizedAsync(elevGenElevator, entity => entity.WellBuildOf, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // All the dropdowns below are filled even when excludeProperties is true. A form shown
        // again after failed validation therefore still has its options. Each list gets an empty
        // first item whose text comes from the localized resource.
        await _elevAdminModelFactory.PrepareElevGenExternalDoorAsync(model.AvailableElevGenExternalDoors, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevQuotesAsync(model.AvailableQuotes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        // The machine and operation lists use the same empty-item pattern, and each call looks up
        // the resource text again.
        await _elevAdminModelFactory.PrepareElevMachineTypeAsync(model.AvailableMachines, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevOperationDeviceAsync(model.AvailableOperationDevices, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevOperationMethodAsync(model.AvailableOperationMethods, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevMachinePositionAsync(model.AvailableMachinePositions, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevMachineRoomSiteAsync(model.AvailableMachineRoomSites, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        // The type, build type and component lists below follow the same pattern, each placing the
        // empty item first so nothing is preselected.
        await _elevAdminModelFactory.PrepareElevTypeAsync(model.AvailableElevTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevBuildTypeAsync(model.AvailableBuildTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevGenGuidsAndHooksAsync(model.AvailableElevGenGuidsAndHooks, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevGenCabinAsync(model.AvailableElevGenCabins, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevGenInternalPlateAsync(model.AvailableElevGenInternalPlates, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevGenExternalPlateAsync(model.AvailableElevGenExternalPlates, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevGenEmergencySecurityAsync(model.AvailableElevGenEmergencySecuritys, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        await _elevAdminModelFactory.PrepareElevAdditionalWorkAsync(model.AvailableElevAdditionalWorks, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        // The same instance the caller passed in is returned, or a new one mapped from the entity
        // when none was passed.
        return model;
    }
    #endregion
}
