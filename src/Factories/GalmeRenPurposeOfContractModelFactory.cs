/*
 * Prepares the admin-side models for purpose-of-contract records. The search model gets its grid
 * page size, and the list model takes that search model's page and size, fetches one page from the
 * purpose-of-contract service and maps each entity with ToModel. The single-record method maps an
 * entity into a model when no model is supplied. It then builds per-language locale entries with a
 * callback that reads each stored localized field. Callers usually prepare the search model first,
 * then request list pages with it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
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

/// <summary>
/// Represents the galmeRenPurposeOfContract administration model factory implementation
/// </summary>
public class GalmeRenPurposeOfContractModelFactory : IGalmeRenPurposeOfContractModelFactory
{
    #region Fields

    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    private readonly IGalmeRenPurposeOfContractService _galmeRenPurposeOfContractService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IAddressService _addressService;
    private readonly ICustomerService _customerService;

    #endregion

    #region Ctor

    public GalmeRenPurposeOfContractModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IGalmeRenPurposeOfContractService galmeRenPurposeOfContractService,
        IElevAdminModelFactory elevAdminModelFactory,
        IHtmlFormatter htmlFormatter,
        IAddressService addressService,
        ICustomerService customerService)
    {
        _customerService = customerService;
        _addressService = addressService;
        _htmlFormatter = htmlFormatter;
        _baseAdminModelFactory = baseAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _galmeRenPurposeOfContractService = galmeRenPurposeOfContractService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Prepare galmeRenPurposeOfContract search model
    /// </summary>
    /// <param name="searchModel">GalmeRenPurposeOfContract search model</param>
    /// <returns>GalmeRenPurposeOfContract search model</returns>
    public virtual Task<GalmeRenPurposeOfContractSearchModel> PrepareGalmeRenPurposeOfContractSearchModelAsync(GalmeRenPurposeOfContractSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        // No asynchronous work happens here, so an already completed task is returned to fit the
        // async interface.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged galmeRenPurposeOfContract list model
    /// </summary>
    /// <param name="searchModel">GalmeRenPurposeOfContract search model</param>
    /// <returns>GalmeRenPurposeOfContract list model</returns>
    public virtual async Task<GalmeRenPurposeOfContractListModel> PrepareGalmeRenPurposeOfContractListModelAsync(GalmeRenPurposeOfContractSearchModel searchModel)
    {
        // The grid's Page is one-based while the service takes a zero-based index: Page 3 with
        // PageSize 10 becomes pageIndex 2, which is rows 21 to 30.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get galmeRenPurposeOfContracts
        var galmeRenPurposeOfContracts = await _galmeRenPurposeOfContractService.GetAllGalmeRenPurposeOfContractsAsync(
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = new GalmeRenPurposeOfContractListModel().PrepareToGrid(searchModel, galmeRenPurposeOfContracts, () =>
        {
            // The projection is handed to PrepareToGrid as a delegate, so mapping happens only
            // over the page already fetched and not over the whole table.
            return galmeRenPurposeOfContracts.Select(galmeRenPurposeOfContract =>
            {
                //fill in model values from the entity
                var galmeRenPurposeOfContractModel = galmeRenPurposeOfContract.ToModel<GalmeRenPurposeOfContractModel>();

                return galmeRenPurposeOfContractModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare galmeRenPurposeOfContract model
    /// </summary>
    /// <param name="model">GalmeRenPurposeOfContract model</param>
    /// <param name="galmeRenPurposeOfContract">GalmeRenPurposeOfContract</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>GalmeRenPurposeOfContract model</returns>
    public virtual async Task<GalmeRenPurposeOfContractModel> PrepareGalmeRenPurposeOfContractModelAsync(GalmeRenPurposeOfContractModel model,
        Domain.galmeren_purposeofcontract galmeRenPurposeOfContract, bool excludeProperties = false)
    {
        // This stays null for a new record, so the localized models are built without values
        // copied from an entity.
        Func<GalmeRenPurposeOfContractLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (galmeRenPurposeOfContract != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in, for example one re-posted after a failed validation, is kept
                // so the user's input is not overwritten by stored values.
                model = galmeRenPurposeOfContract.ToModel<GalmeRenPurposeOfContractModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Passing false for returnDefaultValue and ensureTwoPublishedLanguages returns
                // only the value stored for that language, with no fallback to the standard field,
                // so untranslated languages show an empty box.
                locale.Name = await _localizationService.GetLocalizedAsync(galmeRenPurposeOfContract, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(galmeRenPurposeOfContract, entity => entity.Description, languageId, false, false);
                locale.Body = await _localizationService.GetLocalizedAsync(galmeRenPurposeOfContract, entity => entity.Body, languageId, false, false);
            };
        }

        // When the entity is null, model must already be non-null here, or setting Locales throws;
        // excludeProperties true leaves any posted Locales untouched.
        if (!excludeProperties)
        {
            // One locale entry is produced per language the localized model factory supplies, each
            // passed through the callback above when it is set.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }
    #endregion
}
