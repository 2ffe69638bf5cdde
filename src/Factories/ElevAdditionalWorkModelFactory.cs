/*
 * Builds the admin models for elev_additional_work records and their elev_additionalwork_detail
 * rows: search models, paged grid lists and edit models with per-language locale entries. The list
 * methods load every matching entity from the services, cut one page out in memory using the
 * search model's paging values, and map only that page to view models. The edit-model methods map
 * the entity when no model is supplied, then build the locale list through the localized model
 * factory, filling each language's fields from stored localized values. Preparing a work's edit
 * model also prepares its nested detail search model, whose paging the detail list method then
 * uses with the same parent record.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the ElevAdditionalWork model factory implementation
/// </summary>
public class ElevAdditionalWorkModelFactory : IElevAdditionalWorkModelFactory
{
    #region Fields

    /// <summary>
    /// The work service supplies the parent records for the main grid, and the detail service
    /// supplies the detail rows of a single parent; the localization services fill the Locales
    /// lists of both edit models.
    /// </summary>
    private readonly IElevAdditionalWorkService _elevAdditionalWorkService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
    private readonly IElevAdditionalWorkDetailService _elevAdditionalWorkDetailService;

    #endregion

    #region Ctor

    public ElevAdditionalWorkModelFactory(IElevAdditionalWorkService elevAdditionalWorkService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
        IElevAdditionalWorkDetailService elevAdditionalWorkDetailService)
    {
        _elevAdditionalWorkService = elevAdditionalWorkService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
        _elevAdditionalWorkDetailService = elevAdditionalWorkDetailService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare ElevAdditionalWorkDetail search model
    /// </summary>
    /// <param name="searchModel">ElevAdditionalWorkDetail search model</param>
    /// <param name="elevAdditionalWork">ElevAdditionalWork</param>
    /// <returns>ElevAdditionalWorkDetail search model</returns>
    protected virtual ElevAdditionalWorkDetailSearchModel PrepareElevAdditionalWorkDetailSearchModel(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork)
    {
        // Both arguments are required; the nested search model is changed in place and the same
        // instance is returned.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevAdditionalWork == null)
            throw new ArgumentNullException(nameof(elevAdditionalWork));

        // Stores the parent's Id in the detail search model, so the nested detail grid carries the
        // record it belongs to.
        searchModel.ElevAdditionalWorkId = elevAdditionalWork.Id;

        // Fills in the default and available page sizes for the grid before it is first shown.
        searchModel.SetGridPageSize();
        return searchModel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare ElevAdditionalWork search model
    /// </summary>
    /// <param name="searchModel">ElevAdditionalWork search model</param>
    /// <returns>ElevAdditionalWork search model</returns>
    public virtual Task<ElevAdditionalWorkSearchModel> PrepareElevAdditionalWorkSearchModelAsync(ElevAdditionalWorkSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        searchModel.SetGridPageSize();
        // No asynchronous work is needed here, so the prepared model is wrapped in a completed
        // task.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged ElevAdditionalWork list model
    /// </summary>
    /// <param name="searchModel">ElevAdditionalWork search model</param>
    /// <returns>ElevAdditionalWork list model</returns>
    public virtual async Task<ElevAdditionalWorkListModel> PrepareElevAdditionalWorkListModelAsync(ElevAdditionalWorkSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get ElevAdditionalWorks
        IList<elev_additional_work> allElevAdditionalWorks = await _elevAdditionalWorkService.GetAllElevAdditionalWorksAsync();
        // Every record is loaded and paging happens in memory. With 45 records, Page 2 and
        // PageSize 15, the paged list holds records 16 to 30 and still reports 45 as the total for
        // the grid.
        var elevAdditionalWorks = allElevAdditionalWorks.ToPagedList(searchModel);

        //prepare grid model
        var model = new ElevAdditionalWorkListModel().PrepareToGrid(searchModel,
                elevAdditionalWorks,
                () =>
                {
                    // Select is deferred and PrepareToGrid invokes this factory, so only the
                    // current page's entities are mapped, each through the registered mapper with
                    // no extra fields.
                    return elevAdditionalWorks.Select(elevAdditionalWork =>
                    {
                        //fill in model values from the entity
                        var elevAdditionalWorkModel = elevAdditionalWork.ToModel<ElevAdditionalWorkModel>();
                        return elevAdditionalWorkModel;

                    });
                });
        return model;
    }

    /// <summary>
    /// Prepare ElevAdditionalWork model
    /// </summary>
    /// <param name="model">ElevAdditionalWork model</param>
    /// <param name="elevAdditionalWork">ElevAdditionalWork</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>ElevAdditionalWork model</returns>
    public virtual async Task<ElevAdditionalWorkModel> PrepareElevAdditionalWorkModelAsync(ElevAdditionalWorkModel model, elev_additional_work elevAdditionalWork, bool excludeProperties = false)
    {
        // Stays null for a new record, so the locale entries are then created without any stored
        // values.
        Func<ElevAdditionalWorkLocalizedModel, int, Task> localizedModelConfiguration = null;

        // With no entity the caller must supply the model, because model.Locales is assigned below
        // whenever excludeProperties is false.
        if (elevAdditionalWork != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A supplied model is left untouched, so its values are not replaced by the stored
                // entity's values.
                model = elevAdditionalWork.ToModel<ElevAdditionalWorkModel>();
            }

            PrepareElevAdditionalWorkDetailSearchModel(model.ElevAdditionalWorkDetailSearchModel, elevAdditionalWork);            

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false arguments ask for the stored translation only, with no fallback to
                // the entity's own value, so a language without a translation gets a blank field
                // rather than a copy of the default text.
                locale.Name = await _localizationService.GetLocalizedAsync(elevAdditionalWork, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevAdditionalWork, entity => entity.Description, languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevAdditionalWork, entity => entity.FullDescription, languageId, false, false);
                locale.PaymentCondition = await _localizationService.GetLocalizedAsync(elevAdditionalWork, entity => entity.PaymentCondition, languageId, false, false);
            };
        }

        // Setting excludeProperties to true skips rebuilding the locale list, leaving
        // model.Locales as it was.
        if (!excludeProperties)
        {
            // Creates one locale entry per language and runs the configuration above for each
            // entry when it is set.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);             
        }

        return model;
    }

    /// <summary>
    /// Loads every detail row of the given work, pages them in memory with the search model's Page
    /// and PageSize, and maps the current page to grid rows. Both arguments are required.
    /// </summary>
    public virtual async Task<ElevAdditionalWorkDetailListModel> PrepareElevAdditionalWorkDetailListModelAsync(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevAdditionalWork == null)
            throw new ArgumentNullException(nameof(elevAdditionalWork));

        //get ElevAdditionalWorkDetails
        IList<elev_additionalwork_detail> allElevAdditionalWorkDetails = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(elevAdditionalWork.Id);
        // The grid's total is the number of details belonging to this work, not the number on the
        // current page.
        var elevAdditionalWorkDetails = allElevAdditionalWorkDetails.ToPagedList(searchModel);

        //prepare grid model
        var model = new ElevAdditionalWorkDetailListModel().PrepareToGrid(searchModel, elevAdditionalWorkDetails, () =>
        {
            return elevAdditionalWorkDetails.Select(elevAdditionalWorkDetail =>
            {
                //fill in model values from the entity
                var ElevAdditionalWorkDetailModel = elevAdditionalWorkDetail.ToModel<ElevAdditionalWorkDetailModel>();
                return ElevAdditionalWorkDetailModel;
            });
        });
        return model;
    }

    /// <summary>
    /// Prepare ElevAdditionalWorkDetail model
    /// </summary>
    /// <param name="model">ElevAdditionalWorkDetail model</param>
    /// <param name="elevAdditionalWork">ElevAdditionalWork</param>
    /// <param name="elevAdditionalWorkDetail">ElevAdditionalWorkDetail</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>ElevAdditionalWorkDetail model</returns>
    public virtual async Task<ElevAdditionalWorkDetailModel> PrepareElevAdditionalWorkDetailModelAsync(ElevAdditionalWorkDetailModel model,
        elev_additional_work elevAdditionalWork, elev_additionalwork_detail elevAdditionalWorkDetail, bool excludeProperties = false)
    {
        // Null for a new detail, which leaves its locale entries without stored values.
        Func<ElevAdditionalWorkDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        // Both new and existing details get the parent Id assigned after this block, so
        // elevAdditionalWork must not be null, and a model must be supplied when
        // elevAdditionalWorkDetail is null.
        if (elevAdditionalWorkDetail != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevAdditionalWorkDetail.ToModel<ElevAdditionalWorkDetailModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Same lookup as for the parent record: stored translation only, with no fallback
                // to the default value.
                locale.Name = await _localizationService.GetLocalizedAsync(elevAdditionalWorkDetail, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevAdditionalWorkDetail, entity => entity.Description, languageId, false, false);
            };
        }

        //set default values for the new model
        model.ElevAdditionalWorkId = elevAdditionalWork.Id;

        if (!excludeProperties)
        {
            // Produces one locale entry per language, in the same way as for the parent model.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);         
        }

        return model;
    }
    #endregion
}
