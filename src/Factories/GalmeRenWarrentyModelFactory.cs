/*
 * Builds the admin search, grid and edit models for GalmeRenWarrenty records. The search method
 * fills two three-option drop-downs for the machine and other-parts finished filters and sets the
 * page size. The list method turns those choices and the user's date range into tri-state and UTC
 * filters, pages the warranties from IGalmeRenWarrentyService and converts each row's dates back
 * to user time. The edit method maps an entity when no model is passed in and builds per-language
 * Name, Description and Body values.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the GalmeRenWarrenty model factory implementation
/// </summary>
public class GalmeRenWarrentyModelFactory : IGalmeRenWarrentyModelFactory
{
    #region Fields

    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IGalmeRenWarrentyService _galmeRenWarrentyService;

    #endregion

    #region Ctor

    public GalmeRenWarrentyModelFactory(
        IDateTimeHelper dateTimeHelper,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IGalmeRenWarrentyService galmeRenWarrentyService)
    {
        _dateTimeHelper = dateTimeHelper;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _galmeRenWarrentyService = galmeRenWarrentyService;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare GalmeRenWarranty search model
    /// </summary>
    /// <param name="searchModel">GalmeRenWarrenty search model</param>
    /// <returns>GalmeRenWarranty search model</returns>
    public virtual async Task<GalmeRenWarrentySearchModel> PrepareGalmeRenWarrentySearchModelAsync(GalmeRenWarrentySearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Option values are fixed: 0 means all, 1 means finished and 2 means not finished. The
        // list method turns 0 into a null filter, 1 into true and any other value into false, so
        // these values must stay in step with that mapping. The All text reuses a core catalog
        // resource.
        searchModel.AvailableGalmeRenWarrentyMachineFinishedOptions.Add(new() { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableGalmeRenWarrentyMachineFinishedOptions.Add(new() { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.FinishedGalmeRenWarrentyMachine") });
        searchModel.AvailableGalmeRenWarrentyMachineFinishedOptions.Add(new() { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotFinishedGalmeRenWarrentyMachine") });

        searchModel.AvailableGalmeRenWarrentyOtherPartsFinishedOptions.Add(new() { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
        searchModel.AvailableGalmeRenWarrentyOtherPartsFinishedOptions.Add(new() { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.FinishedGalmeRenWarrentyOtherParts") });
        searchModel.AvailableGalmeRenWarrentyOtherPartsFinishedOptions.Add(new() { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotFinishedGalmeRenWarrentyOtherParts") });
        // The options are appended to whatever the two lists already hold.
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare paged GalmeRenWarrenty list model
    /// </summary>
    /// <param name="searchModel">GalmeRenWarrenty search model</param>
    /// <returns>GalmeRenWarrenty list model</returns>
    public virtual async Task<GalmeRenWarrentyListModel> PrepareGalmeRenWarrentyListModelAsync(GalmeRenWarrentySearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get parameters to filter warranties
        DateTime? createdOnFromValue = searchModel.CreatedOnFrom == null ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
        // Both bounds are entered in the current user's time zone and converted to UTC before
        // filtering. The upper bound gets one extra day so the chosen end day is covered in full:
        // a To date at midnight becomes midnight of the next day, and records created at any time
        // on the chosen day fall inside the range. The time zone is looked up separately for each
        // bound that is set.
        DateTime? createdToFromValue = searchModel.CreatedOnTo == null ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

        //get warranties
        var galmeRenWarrentyes = await _galmeRenWarrentyService.GetAllGalmeRenWarrentysAsync(
            createdFromUtc: createdOnFromValue,
            createdToUtc: createdToFromValue,
            searchModel.SearchText,
            searchModel.SearchGalmeRenWarrentyMachineFinishedId == 0 ? null : (searchModel.SearchGalmeRenWarrentyMachineFinishedId == 1),
            searchModel.SearchGalmeRenWarrentyOtherPartsFinishedId == 0 ? null : (searchModel.SearchGalmeRenWarrentyOtherPartsFinishedId == 1),
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model

        var model = await new GalmeRenWarrentyListModel().PrepareToGridAsync(searchModel, galmeRenWarrentyes, () =>
        {
            // The grid page is one-based and the service index is zero-based, so page 1 asks for
            // index 0. Rows are mapped lazily as an async sequence that PrepareToGridAsync
            // consumes.
            return galmeRenWarrentyes.SelectAwait(async galmeRenWarrenty =>
            {
                //fill in model values from the entity
                var galmeRenWarrentyModel = galmeRenWarrenty.ToModel<GalmeRenWarrentyModel>();

                // Set dates on the returned row model in user time; unset dates are left as mapped.
                if (galmeRenWarrenty.WarrentyStartDateUtc.HasValue)
                    galmeRenWarrentyModel.WarrentyStartDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(galmeRenWarrenty.WarrentyStartDateUtc.Value, DateTimeKind.Utc);
                // The entity's machine end date feeds the row model's WarrentyEndDateUtc property,
                // so the grid shows the machine warranty end under that name.
                if (galmeRenWarrenty.WarrentyMachineEndDateUtc.HasValue)
                    galmeRenWarrentyModel.WarrentyEndDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(galmeRenWarrenty.WarrentyMachineEndDateUtc.Value, DateTimeKind.Utc);
                return galmeRenWarrentyModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare GalmeRenWarrenty model
    /// </summary>
    /// <param name="model">GalmeRenWarrenty model</param>
    /// <param name="galmeRenWarrenty">GalmeRenWarrenty</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>GalmeRenWarrenty model</returns>
    public virtual async Task<GalmeRenWarrentyModel> PrepareGalmeRenWarrentyModelAsync(GalmeRenWarrentyModel model,
        galmeren_warrenty galmeRenWarrenty, bool excludeProperties = false)
    {
        // Left null when no entity is given, so one locale entry is built per language with no
        // stored values.
        Func<GalmeRenWarrentyLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (galmeRenWarrenty != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // Mapping runs only when no model is passed in, so a caller's model keeps its
                // values, and excludeProperties does not affect this step.
                model = galmeRenWarrenty.ToModel<GalmeRenWarrentyModel>();
            }

            localizedModelConfiguration = async (locale, languageId) =>
            {

                // Passing false for both flags reads only the value stored for that language, with
                // no fallback to the entity's own value, so an untranslated field stays empty.
                locale.Name = await _localizationService.GetLocalizedAsync(galmeRenWarrenty, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(galmeRenWarrenty, entity => entity.Description, languageId, false, false);
                locale.Body = await _localizationService.GetLocalizedAsync(galmeRenWarrenty, entity => entity.Body, languageId, false, false);
            };
        }
        if (!excludeProperties)
        {
            // Skipped when excludeProperties is true, which leaves Locales as the caller set it.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }
    #endregion
}
