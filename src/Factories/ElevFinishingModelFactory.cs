/*
 * Builds the admin view models for elev finishings: the search model with its grid page size, the
 * paged list of row models, and the edit model with per-language values. The list method pages
 * through the elev finishing service and formats each row's text for display. The edit method maps
 * the entity when no model is supplied and fills the locale models from the entity's localized
 * Name and FullDescription. Unlike the elev door type factory, the edit model has no nested
 * product grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Services.Html;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class ElevFinishingModelFactory : IElevFinishingModelFactory
    {
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevFinishingService _elevFinishingService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;

        public ElevFinishingModelFactory(
            IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevFinishingService elevFinishingService,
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
            _elevFinishingService = elevFinishingService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #region ElevFinishing

        /// <summary>
        /// Prepare elev finishing search model
        /// </summary>
        /// <param name="searchModel">Elev finishing search model</param>
        /// <returns>Elev finishing search model</returns>
        public virtual Task<ElevFinishingSearchModel> PrepareElevFinishingSearchModelAsync(
            ElevFinishingSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            searchModel.SetGridPageSize();

            // No work is awaited, so the search model is returned as a completed task to fit the
            // async interface.
            return Task.FromResult(searchModel);
        }

        public virtual async Task<ElevFinishingListModel> PrepareElevFinishingListModelAsync(
    ElevFinishingSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // The 1-based grid page becomes the service's 0-based index. For example, Page 2 with
            // PageSize 15 requests pageIndex 1, which is rows 16 to 30.
            var elevFinishinges = await _elevFinishingService.GetAllElevFinishingsAsync(pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            var model = new ElevFinishingListModel().PrepareToGrid(searchModel, elevFinishinges, () =>
            {
                return elevFinishinges.Select(elevFinishing =>
                {
                    var elevFinishingModel = elevFinishing.ToModel<ElevFinishingModel>();

                    // Name and description are formatted with the same option set as the elev door
                    // type grid, only the second flag on, so both factories show their text the
                    // same way.
                    elevFinishingModel.Name =
                        _htmlFormatter.FormatText(elevFinishing.Name, false, true, false, false, false, false);
                    elevFinishingModel.FullDescription = _htmlFormatter.FormatText(elevFinishing.FullDescription, false,
                        true, false, false, false, false);

                    return elevFinishingModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev finishing model
        /// </summary>
        /// <param name="model"> Elev finishing model</param>
        /// <param name="elevFinishing">Elev finishing</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev finishing model</returns>
        public virtual async Task<ElevFinishingModel> PrepareElevFinishingModelAsync(
            ElevFinishingModel model, elev_finishing elevFinishing, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so locale models for a new elev finishing are
            // created without copied values.
            Func<ElevFinishingLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevFinishing != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model that is passed in is kept, so values already on it win over the
                    // stored entity.
                    model = elevFinishing.ToModel<ElevFinishingModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Both lookups pass false for the trailing options, so a language with no
                    // stored translation yields an empty value instead of the default text.
                    locale.Name =
                        await _localizationService.GetLocalizedAsync(elevFinishing, entity => entity.Name, languageId,
                            false, false);
                    locale.FullDescription =
                        await _localizationService.GetLocalizedAsync(elevFinishing, entity => entity.FullDescription,
                            languageId, false, false);
                };
            }

            // Setting excludeProperties leaves any existing Locales on the model as they are.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        #endregion
    }
}
