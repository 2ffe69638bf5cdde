using System.Linq;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nop.Web.Framework.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the galmeren_contract_copy model factory implementation
/// </summary>
public class GalmeRenContractCopyModelFactory : IGalmeRenContractCopyModelFactory
{
    #region Fields

    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IGalmeRenContractCopyService _galmeRenContractCopyService;

    #endregion

    #region Ctor

    public GalmeRenContractCopyModelFactory(ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IGalmeRenContractCopyService galmeRenContractCopyService)
    {
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _galmeRenContractCopyService = galmeRenContractCopyService;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare galmeren_contract_copy search model
    /// </summary>
    /// <param name="searchModel">galmeren_contract_copy search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the galmeren_contract_copy search model
    /// </returns>
    public virtual Task<GalmeRenContractCopySearchModel> PrepareGalmeRenContractCopySearchModelAsync(GalmeRenContractCopySearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
            
        
        //prepare grid
        searchModel.SetGridPageSize();

        // Nothing here awaits, so the prepared model is wrapped in a completed task.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged galmeren_contract_copy list model
    /// </summary>
    /// <param name="searchModel">galmeren_contract_copy search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the galmeren_contract_copy list model
    /// </returns>
    public virtual async Task<GalmeRenContractCopyListModel> PrepareGalmeRenContractCopyListModelAsync(GalmeRenContractCopySearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get galmeren_contract_copy
        var galmeRenContractCopyes = await _galmeRenContractCopyService.GetAllGalmeRenContractCopysAsync(
            null,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = new GalmeRenContractCopyListModel().PrepareToGrid(searchModel, galmeRenContractCopyes, () =>
        {
            // The mapping runs lazily inside the grid preparation, once per item of the current
            // page only.
            return galmeRenContractCopyes.Select(galmeRenContractCopy =>
            {
                //fill in model values from the entity
                var galmeRenContractCopyModel = galmeRenContractCopy.ToModel<GalmeRenContractCopyModel>();

                return galmeRenContractCopyModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare galmeren_contract_copy model
    /// </summary>
    /// <param name="model">galmeren_contract_copy model</param>
    /// <param name="galmeRenContractCopy">galmeren_contract_copy</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the galmeren_contract_copy model
    /// </returns>
    public virtual async Task<GalmeRenContractCopyModel> PrepareGalmeRenContractCopyModelAsync(GalmeRenContractCopyModel model,
        galmeren_contract_copy galmeRenContractCopy, bool excludeProperties = false)
    {
        // Stays null when no entity is given, so the locale list is prepared without per-language
        // values filled in.
        Func<GalmeRenContractCopyLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (galmeRenContractCopy != null)
        {
            //fill in model values from the entity
            model ??= galmeRenContractCopy.ToModel<GalmeRenContractCopyModel>();
            
            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false arguments return only the value stored for this language, without
                // falling back to the default value, so an untranslated field stays empty in the
                // locale editor instead of showing the default text.
                locale.Name = await _localizationService.GetLocalizedAsync(galmeRenContractCopy, entity => entity.Name, languageId, false, false);
			locale.Description = await _localizationService.GetLocalizedAsync(galmeRenContractCopy, entity => entity.Description, languageId, false, false);
			locale.Body = await _localizationService.GetLocalizedAsync(galmeRenContractCopy, entity => entity.Body, languageId, false, false);
            };
        }

        // Callers pass true when re-displaying posted data, so the locales entered by the user are
        // kept instead of being rebuilt.
        if (!excludeProperties)
        {
            // If both the entity and the model are null, this dereferences null, so callers must
            // supply at least one of them.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    #endregion
}
