using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the galmeRenPreparationWork administration model factory implementation
/// </summary>
public class GalmeRenPreparationWorkModelFactory : IGalmeRenPreparationWorkModelFactory
{
    #region Fields

    private readonly IGalmeRenPreparationWorkService _galmeRenPreparationWorkService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
    private readonly IGalmeRenPreparationWorkDetailService _galmeRenPreparationWorkDetailService;

    #endregion

    #region Ctor

    public GalmeRenPreparationWorkModelFactory(IGalmeRenPreparationWorkService galmeRenPreparationWorkService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
        IGalmeRenPreparationWorkDetailService galmeRenPreparationWorkDetailService)
    {
        _galmeRenPreparationWorkService = galmeRenPreparationWorkService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
        _galmeRenPreparationWorkDetailService = galmeRenPreparationWorkDetailService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare galmeRenPreparationWorkDetail search model
    /// </summary>
    /// <param name="searchModel">GalmeRenPreparationWorkDetail search model</param>
    /// <param name="galmeRenPreparationWork">GalmeRenPreparationWork</param>
    /// <returns>GalmeRenPreparationWorkDetail search model</returns>
    protected virtual GalmeRenPreparationWorkDetailSearchModel PrepareGalmeRenPreparationWorkDetailSearchModel(GalmeRenPreparationWorkDetailSearchModel searchModel,
        galmeren_preparationwork galmeRenPreparationWork)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (galmeRenPreparationWork == null)
            throw new ArgumentNullException(nameof(galmeRenPreparationWork));

        // This Id binds the nested detail grid to its parent record.
        searchModel.GalmeRenPreparationWorkId = galmeRenPreparationWork.Id;

        //prepare page parameters
        searchModel.SetGridPageSize();

        return searchModel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare galmeRenPreparationWork search model
    /// </summary>
    /// <param name="searchModel">GalmeRenPreparationWork search model</param>
    /// <returns>GalmeRenPreparationWork search model</returns>
    public virtual Task<GalmeRenPreparationWorkSearchModel> PrepareGalmeRenPreparationWorkSearchModelAsync(GalmeRenPreparationWorkSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged galmeRenPreparationWork list model
    /// </summary>
    /// <param name="searchModel">GalmeRenPreparationWork search model</param>
    /// <returns>GalmeRenPreparationWork list model</returns>
    public virtual async Task<GalmeRenPreparationWorkListModel> PrepareGalmeRenPreparationWorkListModelAsync(GalmeRenPreparationWorkSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get galmeRenPreparationWorks
        var galmeRenPreparationWorks = (await _galmeRenPreparationWorkService.GetAllGalmeRenPreparationWorksAsync(
            pageIndex: 0, pageSize: int.MaxValue)).ToPagedList(searchModel);

        //prepare grid model
        var model = new GalmeRenPreparationWorkListModel().PrepareToGrid(searchModel, galmeRenPreparationWorks, () =>
        {
            return galmeRenPreparationWorks.Select(galmeRenPreparationWork =>
            {
                //fill in model values from the entity
                var galmeRenPreparationWorkModel = galmeRenPreparationWork.ToModel<GalmeRenPreparationWorkModel>();
                return galmeRenPreparationWorkModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare galmeRenPreparationWork model
    /// </summary>
    /// <param name="model">GalmeRenPreparationWork model</param>
    /// <param name="galmeRenPreparationWork">GalmeRenPreparationWork</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>GalmeRenPreparationWork model</returns>
    public virtual async Task<GalmeRenPreparationWorkModel> PrepareGalmeRenPreparationWorkModelAsync(GalmeRenPreparationWorkModel model,
        galmeren_preparationwork galmeRenPreparationWork, bool excludeProperties = false)
    {

        // This stays null when there is no entity, and the localized models are then built without
        // any per-language values, which gives an empty edit form for a new record.
        Func<GalmeRenPreparationWorkLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (galmeRenPreparationWork != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = galmeRenPreparationWork.ToModel<GalmeRenPreparationWorkModel>();
            }

            //prepare nested search model
            PrepareGalmeRenPreparationWorkDetailSearchModel(model.GalmeRenPreparationWorkDetailSearchModel, galmeRenPreparationWork);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Both flags are passed as false, so a language with no stored translation gets
                // its own empty or null value and not the default-language text.
                locale.Name = await _localizationService.GetLocalizedAsync(galmeRenPreparationWork, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(galmeRenPreparationWork, entity => entity.Description, languageId, false, false);
                locale.Body = await _localizationService.GetLocalizedAsync(galmeRenPreparationWork, entity => entity.Body, languageId, false, false);
            };
        }

        // This dereferences model, so a call with both model and entity null fails here unless
        // excludeProperties is true.
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    /// <summary>
    /// Prepare paged galmeRenPreparationWorkDetail list model
    /// </summary>
    /// <param name="searchModel">GalmeRenPreparationWorkDetail search model</param>
    /// <param name="galmeRenPreparationWork">GalmeRenPreparationWork</param>
    /// <returns>GalmeRenPreparationWorkDetail list model</returns>
    public virtual async Task<GalmeRenPreparationWorkDetailListModel> PrepareGalmeRenPreparationWorkDetailListModelAsync(GalmeRenPreparationWorkDetailSearchModel searchModel,
        galmeren_preparationwork galmeRenPreparationWork)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (galmeRenPreparationWork == null)
            throw new ArgumentNullException(nameof(galmeRenPreparationWork));

        //get galmeRenPreparationWorkDetails
        var galmeRenPreparationWorkDetails = (await _galmeRenPreparationWorkDetailService.GetGalmeRenPreparationWorkDetailsByGalmeRenPreparationWorkIdAsync(galmeRenPreparationWork.Id)).ToPagedList(searchModel);

        //prepare grid model
        var model = new GalmeRenPreparationWorkDetailListModel().PrepareToGrid(searchModel, galmeRenPreparationWorkDetails, () =>
        {
            return galmeRenPreparationWorkDetails.Select(galmeRenPreparationWorkDetail =>
            {
                //fill in model values from the entity
                var galmeRenPreparationWorkDetailModel = galmeRenPreparationWorkDetail.ToModel<GalmeRenPreparationWorkDetailModel>();

                return galmeRenPreparationWorkDetailModel;
            });
        });


        return model;
    }

    /// <summary>
    /// Prepare galmeRenPreparationWorkDetail model
    /// </summary>
    /// <param name="model">GalmeRenPreparationWorkDetail model</param>
    /// <param name="galmeRenPreparationWork">GalmeRenPreparationWork</param>
    /// <param name="galmeRenPreparationWorkDetail">GalmeRenPreparationWorkDetail</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>GalmeRenPreparationWorkDetail model</returns>
    public virtual async Task<GalmeRenPreparationWorkDetailModel> PrepareGalmeRenPreparationWorkDetailModelAsync(GalmeRenPreparationWorkDetailModel model,
        galmeren_preparationwork galmeRenPreparationWork, galmeren_preparationwork_detail galmeRenPreparationWorkDetail, bool excludeProperties = false)
    {

        // This stays null for a new detail, so the locale entries carry no PreprationWork text.
        Func<GalmeRenPreparationWorkDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (galmeRenPreparationWorkDetail != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = galmeRenPreparationWorkDetail.ToModel<GalmeRenPreparationWorkDetailModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Only the PreprationWork field is translated for a detail; no other field on the
                // detail gets a per-language value.
                locale.PreprationWork = await _localizationService.GetLocalizedAsync(galmeRenPreparationWorkDetail, entity => entity.PreprationWork, languageId, false, false);                
            };
        }

        // The parent Id is set even when a posted model is reused, because the form needs it to
        // link the detail back to its preparation work. galmeRenPreparationWork is dereferenced
        // with no null check, so it must be non-null on every call, including for a new detail.
        // model must also be non-null here when galmeRenPreparationWorkDetail is null.
        model.GalmeRenPreparationWorkId = galmeRenPreparationWork.Id;

        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    #endregion
}
