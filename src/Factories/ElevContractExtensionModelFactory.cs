/*
 * Builds the admin view models for contract extensions: the search model, a paged grid list, and
 * the edit model. The list asks the extension service for a single page, using the grid's
 * one-based page converted to a zero-based index. It then maps each row and looks up its contract
 * to show the contract title. The edit model maps an existing entity when no model is supplied,
 * loads per-language Title, Greeting, Opening and Footer, and always fills the list of contracts
 * to choose from.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the ElevContractExtension model factory implementation
/// </summary>
public class ElevContractExtensionModelFactory : IElevContractExtensionModelFactory
{
    #region Fields
    /// <summary>
    /// Used to look up the contract of each grid row, so its title can be shown.
    /// </summary>
    readonly private IElevContractService _elevContractService;
    readonly private ILocalizationService _localizationService;
    readonly private ILocalizedModelFactory _localizedModelFactory;
    readonly private IElevContractExtensionService _elevContractExtensionService;
     /// <summary>
     /// Fills the dropdown of contracts on the edit model.
     /// </summary>
     private readonly IElevAdminModelFactory _elevAdminModelFactory;
    #endregion

    #region Ctor

    public ElevContractExtensionModelFactory(
        IElevContractService elevContractService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevContractExtensionService elevContractExtensionService,
        IElevAdminModelFactory elevAdminModelFactory)
    {
        _elevContractService = elevContractService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevContractExtensionService = elevContractExtensionService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }

    #endregion
    #region Methods


    /// <summary>
    /// Prepare ElevContractExtension search model
    /// </summary>
    /// <param name="searchModel">ElevContractExtension search model</param>
    /// <returns>ElevContractExtension search model</returns>
    public virtual Task<ElevContractExtensionSearchModel> PrepareElevContractExtensionSearchModelAsync(ElevContractExtensionSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));


        // Applies the admin grid page size settings before the view renders the grid.
        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged ElevContractExtension list model
    /// </summary>
    /// <param name="searchModel">ElevContractExtension search model</param>
    /// <returns>ElevContractExtension list model</returns>
    public virtual async Task<ElevContractExtensionListModel> PrepareElevContractExtensionListModelAsync(ElevContractExtensionSearchModel searchModel)
    {
        // SearchTitle is passed unchanged to the service as the filter.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
        //get parameters to filter
        var title = searchModel.SearchTitle;

        //get ElevContractExtensions
        var elevContractExtensiones = await _elevContractExtensionService.GetAllElevContractExtensionsAsync(title, searchModel.Page - 1, searchModel.PageSize);
        // The service has already returned a single page, so no in-memory slicing is done here,
        // unlike a full load followed by ToPagedList.
        var elevContractExtensionPage = elevContractExtensiones;
        //prepare grid model
        var model = await new ElevContractExtensionListModel().PrepareToGridAsync(searchModel, elevContractExtensionPage, () =>
        {
            // Each row makes its own awaited contract lookup, so a page of 10 extensions triggers
            // 10 lookups by Id.
            return elevContractExtensiones.SelectAwait(async elevContractExtension =>
            {
                //fill in model values from the entity
                var elevContractExtensionModel = elevContractExtension.ToModel<ElevContractExtensionModel>();
                var elevContract = await _elevContractService.GetElevContractByIdAsync(elevContractExtension.ContractId);
                // An extension whose contract is not found gets a null ContractName instead of
                // throwing.
                elevContractExtensionModel.ContractName = elevContract?.Title;
                return elevContractExtensionModel;
            });
        });
        return model;
    }

    /// <summary>
    /// Prepare ElevContractExtension model
    /// </summary>
    /// <param name="model">ElevContractExtension model</param>
    /// <param name="elevContractExtension">ElevContractExtension</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>ElevContractExtension model</returns>
    public virtual async Task<ElevContractExtensionModel> PrepareElevContractExtensionModelAsync(ElevContractExtensionModel model,
        elev_contract_extension elevContractExtension, bool excludeProperties = false)
    {
        // Stays null for a new extension, so no stored translations are loaded.
        Func<ElevContractExtensionLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevContractExtension != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in by the caller is kept, so posted-back values survive a
                // redisplay.
                model = elevContractExtension.ToModel<ElevContractExtensionModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The false flags return only what is stored for that language, with no fallback
                // to the entity's own text.
                locale.Title = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Title, languageId, false, false);
                locale.Greeting = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Greeting, languageId, false, false);
                locale.Opening = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Opening, languageId, false, false);
                locale.Footer = await _localizationService.GetLocalizedAsync(elevContractExtension, entity => entity.Footer, languageId, false, false);
            };
        }

        //prepare available contracts
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableElevContracts, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));


        //set localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // When the entity is null the caller's model is used as given, so it must not be null on
        // that path.
        return model;
    }

    #endregion
}
