/*
 * Prepares admin view models for elev_machine_room_site records in three steps: search-model
 * paging, a paged grid list, and an edit model with localized values. Grid rows are mapped from
 * the entities returned by IElevMachineRoomSiteService, with Name and FullDescription rendered
 * through IHtmlFormatter. The edit model gets a Locales list read from the stored per-language
 * Name and FullDescription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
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

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public class ElevMachineRoomSiteModelFactory : IElevMachineRoomSiteModelFactory
{
    #region Fields
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevMachineRoomSiteService _elevMachineRoomSiteService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IAddressService _addressService;
    private readonly ICustomerService _customerService;
    #endregion
	#region Ctor
    public ElevMachineRoomSiteModelFactory(IBaseAdminModelFactory baseAdminModelFactory, ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IElevMachineRoomSiteService elevMachineRoomSiteService, IElevAdminModelFactory elevAdminModelFactory, IHtmlFormatter htmlFormatter, IAddressService addressService, ICustomerService customerService)
    {
        _customerService = customerService;
        _addressService = addressService;
        _htmlFormatter = htmlFormatter;
        _baseAdminModelFactory = baseAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevMachineRoomSiteService = elevMachineRoomSiteService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }
    #endregion
    #region Methods

    /// <summary>
    /// Sets the default grid page size and returns synchronously through Task.FromResult, since no
    /// service is consulted.
    /// </summary>
    public virtual Task<ElevMachineRoomSiteSearchModel> PrepareElevMachineRoomSiteSearchModelAsync(ElevMachineRoomSiteSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
        
        //prepare page parameters
        searchModel.SetGridPageSize();
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Converts the 1-based grid Page to the 0-based page index the service expects (Page 2 becomes
    /// index 1) and hands the paged result to PrepareToGrid. A null search model throws
    /// ArgumentNullException first.
    /// </summary>
    public virtual async Task<ElevMachineRoomSiteListModel> PrepareElevMachineRoomSiteListModelAsync(ElevMachineRoomSiteSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get ElevMachineRoomSites
        var elevMachineRoomSitees = await _elevMachineRoomSiteService.GetAllElevMachineRoomSitesAsync(
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);
        //prepare grid model
        var model = new ElevMachineRoomSiteListModel().PrepareToGrid(searchModel, elevMachineRoomSitees, () =>
        {
            // Select is lazy, so mapping and formatting happen row by row as PrepareToGrid
            // enumerates the result.
            return elevMachineRoomSitees.Select(elevMachineRoomSite =>
            {
                //fill in model values from the entity
                var elevMachineRoomSiteModel = elevMachineRoomSite.ToModel<ElevMachineRoomSiteModel>();

                // With only convertPlainTextToHtml set, the stored text is rendered as HTML for
                // the grid, and only the model's copy gets the formatted string.
                elevMachineRoomSiteModel.Name = _htmlFormatter.FormatText(elevMachineRoomSite.Name, false, true, false, false, false, false);
                // Formatted the same way as Name.
                elevMachineRoomSiteModel.FullDescription = _htmlFormatter.FormatText(elevMachineRoomSite.FullDescription, false, true, false, false, false, false);

                return elevMachineRoomSiteModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Maps the entity into a new model only when none is supplied, so posted-back edits survive.
    /// With a null entity, the supplied model must be non-null unless excludeProperties is true,
    /// because Locales is assigned on it.
    /// </summary>
    public virtual async Task<ElevMachineRoomSiteModel> PrepareElevMachineRoomSiteModelAsync(ElevMachineRoomSiteModel model, elev_machine_room_site elevMachineRoomSite, bool excludeProperties = false)
    {
        // Stays null for a new record, so the localized models are created without any values
        // loaded.
        Func<ElevMachineRoomSiteLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevMachineRoomSite != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevMachineRoomSite.ToModel<ElevMachineRoomSiteModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Passing false for returnDefaultValue and ensureTwoPublishedLanguages reads only
                // the translation stored for languageId, leaving it empty rather than copying the
                // default text.
                locale.Name = await _localizationService.GetLocalizedAsync(elevMachineRoomSite, entity => entity.Name, languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevMachineRoomSite, entity => entity.FullDescription, languageId, false, false);
            };
        }

        if (!excludeProperties)
        {
            // Skipped when excludeProperties is true, so locales already present on the model are
            // kept.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        }

        return model;
    }
    #endregion
}
