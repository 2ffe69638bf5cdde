using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Html;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public class ElevResumeReasonModelFactory : IElevResumeReasonModelFactory
{
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevResumeReasonService _elevResumeReasonService;
    private readonly IHtmlFormatter _htmlFormatter;

    public ElevResumeReasonModelFactory(ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevResumeReasonService elevResumeReasonService, IHtmlFormatter htmlFormatter)
    {
        _htmlFormatter = htmlFormatter;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevResumeReasonService = elevResumeReasonService;
    }
    /// <summary>
    /// Prepare elev_resume_reason search model
    /// </summary>
    /// <param name="searchModel">Elev resume reason search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev_resume_reason search model
    /// </returns>
    public virtual Task<ElevResumeReasonSearchModel> PrepareElevResumeReasonSearchModelAsync(ElevResumeReasonSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
        // Sets the grid's default page size before the search model is shown.
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }
    /// <summary>
    /// Prepare paged elev_resume_reason list model
    /// </summary>
    /// <param name="searchModel">Elev resume reason search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev_resume_reason list model
    /// </returns>
    public virtual async Task<ElevResumeReasonListModel> PrepareElevResumeReasonListModelAsync(ElevResumeReasonSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elev_resume_reasons
        var elevResumeReasones = await _elevResumeReasonService.GetAllElevResumeReasonsAsync(null, searchModel.Page - 1, searchModel.PageSize);
        //prepare grid model    
        return new ElevResumeReasonListModel().PrepareToGrid(searchModel, elevResumeReasones, () =>
        {
            // This projection runs when PrepareToGrid invokes the delegate, and only over the rows
            // of the current page already fetched above.
            return elevResumeReasones.Select(elevResumeReason =>
            {
                var model= elevResumeReason.ToModel<ElevResumeReasonModel>();
                // FormatText is called with only the second flag set; the boolean arguments are
                // positional, so keep their order identical to the description call below so both
                // columns render alike.
                model.Name = _htmlFormatter.FormatText(elevResumeReason.Name, false, true, false, false, false, false);
                model.FullDesription = _htmlFormatter.FormatText(elevResumeReason.FullDesription, false, true, false, false, false, false);
                return model;
            });
        });
    }
    /// <summary>
    /// Prepare elev_resume_reason model
    /// </summary>
    /// <param name="model">Elev resume reason model</param>
    /// <param name="elevResumeReason">Elev resume reason</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev_resume_reason model
    /// </returns>
    public virtual async Task<ElevResumeReasonModel> PrepareElevResumeReasonModelAsync(ElevResumeReasonModel model,
        elev_resume_reason elevResumeReason, bool excludeProperties = false)
    {
        Func<ElevResumeReasonLocalizedModel, int, Task> localizedModelConfiguration = null;

        // When no entity is given, the locale configuration stays null and the per-language
        // entries are prepared without values copied from an entity.
        if (elevResumeReason != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevResumeReason.ToModel<ElevResumeReasonModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two trailing false arguments ask for the stored value for this exact
                // language, so a language without a translation gets an empty field on the form.
                locale.Name = await _localizationService.GetLocalizedAsync(elevResumeReason, entity => entity.Name, languageId, false, false);
                locale.FullDesription = await _localizationService.GetLocalizedAsync(elevResumeReason, entity => entity.FullDesription, languageId, false, false);
            };
        }

        // Locales are filled in on this path even when the entity is null, which gives a blank
        // translation form for a new record.
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);            
        }

        return model;
    }
}
