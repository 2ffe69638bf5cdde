/*
 * Builds the admin search, grid and edit models for ElevBank records. The list method pages bank
 * entities from IElevBankService, maps each one to a row model, formats its name and description
 * as HTML and looks up its corporation name. The edit method maps an entity only when no model is
 * passed in, fills the corporation choices through IElevAdminModelFactory and builds per-language
 * Name and FullDescription values.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the ElevBank model factory implementation
/// </summary>
public class ElevBankModelFactory : IElevBankModelFactory
{
    #region Fields

    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevBankService _elevBankService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IElevCorporationService _elevCorporationService;
    #endregion
    
    #region Ctor

    public ElevBankModelFactory(IElevCorporationService elevCorporationService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevBankService elevBankService,
        IElevAdminModelFactory elevAdminModelFactory,
        IHtmlFormatter htmlFormatter)
    {
        _elevCorporationService = elevCorporationService;
        _htmlFormatter = htmlFormatter;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevBankService = elevBankService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare ElevBank search model
    /// </summary>
    /// <param name="searchModel">ElevBank search model</param>
    /// <returns>ElevBank search model</returns>
    public virtual Task<ElevBankSearchModel> PrepareElevBankSearchModelAsync(ElevBankSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Only the page size is set, and the same instance comes back in an already completed
        // task.
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged ElevBank list model
    /// </summary>
    /// <param name="searchModel">ElevBank search model</param>
    /// <returns>ElevBank list model</returns>
    public virtual async Task<ElevBankListModel> PrepareElevBankListModelAsync(ElevBankSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get ElevBanks
        var elevBankes = await _elevBankService.GetAllElevBanksAsync(
            0,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = await new ElevBankListModel().PrepareToGridAsync(searchModel, elevBankes, () =>
        {
            // The grid page is one-based and the service index is zero-based, so page 3 with page
            // size 10 asks for index 2, which is rows 21 to 30. Rows are mapped lazily as an async
            // sequence that PrepareToGridAsync consumes.
            return elevBankes.SelectAwait(async elevBank =>
            {
                //fill in model values from the entity
                var elevBankModel = elevBank.ToModel<ElevBankModel>();

                // Only the plain-text-to-HTML flag is set, so line breaks in the stored text
                // become HTML breaks. The stripping, HTML, BBCode and link options are off.
                elevBankModel.Name = _htmlFormatter.FormatText(elevBank.Name, false, true, false, false, false, false);
                elevBankModel.FullDescription = _htmlFormatter.FormatText(elevBank.FullDescription, false, true, false, false, false, false);
                // One corporation lookup runs for each row, and a missing corporation leaves
                // CorporateName null rather than throwing.
                elevBankModel.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevBank.CorporateId))?.Name;
                return elevBankModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare ElevBank model
    /// </summary>
    /// <param name="model">ElevBank model</param>
    /// <param name="elevBank">ElevBank</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>ElevBank model</returns>
    public virtual async Task<ElevBankModel> PrepareElevBankModelAsync(ElevBankModel model,
        elev_bank elevBank, bool excludeProperties = false)
    {
        // Stays null when no entity is given, so one locale entry is built per language with no
        // stored values.
        Func<ElevBankLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevBank != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in keeps its own values, and excludeProperties does not affect
                // this mapping.
                model = elevBank.ToModel<ElevBankModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Both false flags read only the value stored for that language, with no fallback
                // to the entity's own value, so an untranslated field stays empty.
                locale.Name = await _localizationService.GetLocalizedAsync(elevBank, entity => entity.Name, languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevBank, entity => entity.FullDescription, languageId, false, false);
            };
        }

        //prepare available corporations
        await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates);

        //prepare localized models
        if (!excludeProperties)
        {
            // Skipped when excludeProperties is true, which leaves Locales as the caller set it.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    #endregion
}
