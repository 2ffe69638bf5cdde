/*
 * Builds the admin view models for the elev_status_report screens: the search filters and paged
 * grid of reports, the create/edit model with its dropdowns and per-language fields, the grid of
 * changed items for one report, and a popup for picking products to add to it. Each Prepare method
 * checks its input, reads entities from the injected services, maps them with ToModel and fills in
 * names that live on other entities. List methods turn the search model's 1-based Page into the
 * zero-based pageIndex the services take, and wrap the results with
 * PrepareToGrid/PrepareToGridAsync. The edit model's changed-item grid only receives its report id
 * here, and its rows are loaded by a separate call.
 */
using System;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Keeps no state of its own beyond the injected services, so one instance can serve any number of
/// requests.
/// </summary>
public class ElevStatusReportModelFactory : IElevStatusReportModelFactory
{
    #region Fields

    private readonly IElevStatusReportService _elevStatusReportService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevCorporationService _elevCorporationService;
    private readonly IElevStatusReportChangedItemService _elevStatusReportChangedItemService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly IProductService _productService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly ICustomerService _customerService;

    #endregion

    #region Constructors
    
    /// <summary>
    /// All ten dependencies come in through the constructor and are stored unchanged; the parameter
    /// order differs from the field order, which does not matter to injection.
    /// </summary>
    public ElevStatusReportModelFactory(
        ICustomerService customerService,
        IDateTimeHelper dateTimeHelper,
        IElevCorporationService elevCorporationService,
        IElevStatusReportService elevStatusReportService,
        IProductService productService,
        IElevAdminModelFactory elevAdminModelFactory,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IBaseAdminModelFactory baseAdminModelFactory,
        IElevStatusReportChangedItemService elevStatusReportChangedItemService
    )
    {
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _elevCorporationService = elevCorporationService;
        _elevStatusReportService = elevStatusReportService;
        _productService = productService;
        _baseAdminModelFactory = baseAdminModelFactory;
        _elevAdminModelFactory = elevAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevStatusReportChangedItemService = elevStatusReportChangedItemService;
    }

    #endregion
    
    #region Methodes For Report Changed items 
    /// <summary>
    /// Sets up the changed-item grid inside the edit model so that its later requests carry the
    /// owning report's id, which PrepareElevStatusReportChangedItemListModelAsync then uses to load
    /// that report's rows.
    /// </summary>
    protected virtual ElevStatusReportChangedItemSearchModel PrepareElevStatusReportChangedItemSearchModel(
        ElevStatusReportChangedItemSearchModel searchModel, elev_status_report elevStatusReport)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevStatusReport == null)
            throw new ArgumentNullException(nameof(elevStatusReport));

        // Without this id the grid's follow-up requests would not know which report's items to
        // fetch.
        searchModel.ElevStatusReportId = elevStatusReport.Id;

        // Uses the normal grid page size, while the product picker below uses the popup size.
        searchModel.SetGridPageSize();

        return searchModel;
    }


    /// <summary>
    /// Prepares the popup used to choose products for a report, filling the category, manufacturer,
    /// store, vendor and product type dropdowns from the shared admin factory.
    /// </summary>
    public virtual async Task<AddProductToElevStatusReportSearchModel> PrepareAddProductToElevStatusReportSearchModelAsync(
        AddProductToElevStatusReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare available categories, manufacturers, stores, vendors and product types
        await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);
        await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Runs the popup's product search and shapes one page of results for its grid.
    /// </summary>
    public virtual async Task<AddProductToElevStatusReportListModel> PrepareAddProductToElevStatusReportListModelAsync(
        AddProductToElevStatusReportSearchModel searchModel)
    {
        // Each of the five filters comes straight from the search model; a SearchProductTypeId of
        // 0 becomes null so no product type filter is applied, while any positive value is cast to
        // ProductType. showHidden is true so unpublished products can still be chosen.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get products
        var products = await _productService.SearchProductsAsync(
            categoryIds: new List<int> { searchModel.SearchCategoryId },
            manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
            storeId: searchModel.SearchStoreId,
            vendorId: searchModel.SearchVendorId,
            productType: searchModel.SearchProductTypeId > 0 ? (ProductType)searchModel.SearchProductTypeId : null,
            keywords: searchModel.SearchProductName,
            showHidden: true,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare grid model 
        var model = new AddProductToElevStatusReportListModel().PrepareToGrid(searchModel, products, () =>
            products.Select(product => product.ToModel<ProductModel>()));

        return model;
    }
    #endregion
    
    /// <summary>
    /// Fills three dropdowns that share one tri-state scheme: "0" means all, "1" means only reports
    /// where the flag is set, "2" means only reports where it is not.
    /// PrepareElevStatusReportListModelAsync relies on exactly these values when it builds the
    /// filter.
    /// </summary>
    public virtual async Task<ElevStatusReportSearchModel> PrepareElevStatusReportSearchModelAsync(ElevStatusReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
        
        searchModel.AvailableIsWarrentyElevatorOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableIsWarrentyElevatorOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.InWarrentyElevatorOnly") });
        searchModel.AvailableIsWarrentyElevatorOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.NotInWarrentyElevatorOnly") });
        
        searchModel.AvailableIsMaintenanceElevatorOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableIsMaintenanceElevatorOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.InMaintenanceElevatorOnly") });
        searchModel.AvailableIsMaintenanceElevatorOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.NotInMaintenanceElevatorOnly") });
        
        searchModel.AvailableIsNewElevatorIdOptions.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableIsNewElevatorIdOptions.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.NewElevatorOnly") });
        searchModel.AvailableIsNewElevatorIdOptions.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.NotNewElevatorOnly") });
        
        searchModel.SetGridPageSize();
        
        return searchModel;
    }

    /// <summary>
    /// Returns one page of reports matching the date range, title and the three tri-state flags.
    /// </summary>
    public virtual async Task<ElevStatusReportListModel> PrepareElevStatusReportListModelAsync(ElevStatusReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get parameters to filter orders
        var createdOnFromValue = searchModel.CreatedOnFrom == null ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(
                searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

        // The end date is shifted one day past its UTC conversion so reports made during the
        // chosen last day still match; for a zone at UTC+2, local midnight of day D becomes 22:00
        // UTC of day D-1, then 22:00 UTC of day D, which covers the whole local day D.
        var createdOnToValue = searchModel.CreatedOnTo == null ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(
                searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
        
        // Each flag maps 0 to null (no filter), 1 to true and any other value, such as 2, to
        // false. For example, IsWarrentyElevatorId = 2 sends isWarrentyElevator: false.
        var elevStatusReports = await _elevStatusReportService.GetAllElevStatusReportsAsync(
            searchTitle: searchModel.SearchTitle,
            createdOnFromUtc: createdOnFromValue, 
            createdOnToUtc: createdOnToValue,
            isWarrentyElevator: searchModel.IsWarrentyElevatorId == 0 ? null : searchModel.IsWarrentyElevatorId == 1, 
            isMaintenanceElevator: searchModel.IsMaintenanceElevatorId == 0 ? null : searchModel.IsMaintenanceElevatorId == 1, 
            isNewElevator: searchModel.IsNewElevatorId == 0 ? null : searchModel.IsNewElevatorId == 1,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize
        );
        
        //prepare list model
        var model = await new ElevStatusReportListModel().PrepareToGridAsync(searchModel, elevStatusReports, () =>
        {
            // Every row costs two extra lookups, one for the corporation and one for the customer,
            // so a page of 10 reports issues 20 further service calls.
            return elevStatusReports.SelectAwait(async elevStatusReport =>
            {
                //fill in model values from the entity
                var elevStatusReportModel = elevStatusReport.ToModel<ElevStatusReportModel>();
                // StatusDateUtc is copied explicitly after mapping so the model carries the
                // entity's value.
                elevStatusReportModel.StatusDateUtc = elevStatusReport.StatusDateUtc;
                // A null CorporateId is passed as 0; the null-conditional leaves CorporateName
                // null whenever the lookup returns no corporation, and CustomerName below follows
                // the same rule with the customer's Username.
                elevStatusReportModel.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevStatusReport.CorporateId ?? 0))?.Name;
                elevStatusReportModel.CustomerName = (await _customerService.GetCustomerByIdAsync(elevStatusReport.CustomerId ?? 0))?.Username;
                return elevStatusReportModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Serves both create and edit. With an entity, a null model is mapped from it and per-language
    /// values are read back; with no entity the caller must supply a model, since the dropdown
    /// steps below dereference it.
    /// </summary>
    public virtual async Task<ElevStatusReportModel> PrepareElevStatusReportModelAsync(ElevStatusReportModel model, elev_status_report elevStatusReport, bool excludeProperties = false)
    {
        // Stays null for a new report, so locale models are still created for each language but no
        // stored translations are copied in.
        Func<ElevStatusReportLocalizedModel, int, Task> localizedModelConfiguration = null;

        // The changed-item grid and the localization callback are set up only when an existing
        // report is being edited.
        if (elevStatusReport != null)
        {
            //fill in model values from the entity  
            model ??= elevStatusReport.ToModel<ElevStatusReportModel>();
            
            //prepare elevstatusreportchangeditenmodel.grid
            PrepareElevStatusReportChangedItemSearchModel(model.ElevStatusReportChangedItemSearchModel, elevStatusReport);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The callback runs once per language from PrepareLocalizedModelsAsync and copies
                // the five translatable text fields of the report for that language.
                locale.Title = await _localizationService.GetLocalizedAsync(elevStatusReport, entity => entity.Title, languageId, false, false);
                locale.Problem = await _localizationService.GetLocalizedAsync(elevStatusReport, entity => entity.Problem, languageId, false, false);
                locale.ReasonOfMalfunction = await _localizationService.GetLocalizedAsync(elevStatusReport, entity => entity.ReasonOfMalfunction, languageId, false, false);
                locale.GeneralNote = await _localizationService.GetLocalizedAsync(elevStatusReport, entity => entity.GeneralNote, languageId, false, false);
                locale.CustomerNote = await _localizationService.GetLocalizedAsync(elevStatusReport, entity => entity.CustomerNote, languageId, false, false);
            };
        }

        //Common parts

        //prepare available corporates
        await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates, true,
            await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        //prepare available general elevator
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators, true,
            await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        //prepare available maintenance managers of the corporate
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers, true,
            await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        //prepare available technicians of the corporate
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnician, true,
            await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        //prepare available customers of the corporate
        await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers, true,
            await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        //prepare available contracts of the corporate
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts, true,
            await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
        
        //prepare locales
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // The six dropdowns are refilled on every call, including reloads after a failed post, and
        // each gets a leading empty item; Locales is rebuilt only when excludeProperties is false.
        return model;
    }
    
    /// <summary>
    /// Returns one page of the changed items that belong to the given report.
    /// </summary>
    public virtual async Task<ElevStatusReportChangedItemListModel> PrepareElevStatusReportChangedItemListModelAsync(
        ElevStatusReportChangedItemSearchModel searchModel, elev_status_report elevStatusReport)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Both the search model and the report are required; the report supplies the id that
        // selects the rows.
        if (elevStatusReport == null)
            throw new ArgumentNullException(nameof(elevStatusReport));
        
        //get changed items of the status report
        var elevStatusReportChangedItems = (await _elevStatusReportChangedItemService.GetElevStatusReportChangedItemsByElevStatusReportIdAsync(elevStatusReport.Id)).ToPagedList(searchModel);

        //prepare grid model
        var model = await new ElevStatusReportChangedItemListModel().PrepareToGridAsync(searchModel, elevStatusReportChangedItems, () =>
        {
            // Each row looks up its product to show the name, which stays null if no product is
            // found for ProductId.
            return elevStatusReportChangedItems.SelectAwait(async elevStatusReportChangedItem =>
            {
                //fill in model values from the entity
                var model = elevStatusReportChangedItem.ToModel<ElevStatusReportChangedItemModel>();
                
                //fill in additional values (not existing in the entity)
                model.ProductName = (await _productService.GetProductByIdAsync(model.ProductId))?.Name;
                // The line total is computed here rather than read from the entity: Quantity 3 at
                // UnitPrice 12.50 gives Total 37.50.
                model.Total = model.Quantity * model.UnitPrice;

                return model;
            });
        });

        return model;
    }
}
