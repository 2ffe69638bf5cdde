using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the general condition model factory implementation
    /// </summary>
    public class GalmeRenGeneralConditionModelFactory : IGalmeRenGeneralConditionModelFactory
    {
        #region Fields

        /// <summary>
        /// The condition service and the detail service are kept separate. List methods read from
        /// one or the other, and only the detail list filters by parent id.
        /// </summary>
        private readonly IGalmeRenGeneralConditionService _galmeRenGeneralConditionService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
        private readonly IGalmeRenGeneralConditionDetailService _galmeRenGeneralConditionDetailService;

        #endregion

        #region Ctor

        public GalmeRenGeneralConditionModelFactory(
            IGalmeRenGeneralConditionService galmeRenGeneralConditionService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
            IGalmeRenGeneralConditionDetailService galmeRenGeneralConditionDetailService)
        {
            _galmeRenGeneralConditionService = galmeRenGeneralConditionService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
            _galmeRenGeneralConditionDetailService = galmeRenGeneralConditionDetailService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare general condition detail search model
        /// </summary>
        /// <param name="searchModel">General condition detail search model</param>
        /// <param name="galmeRenGeneralCondition">general condition</param>
        /// <returns>General condition detail search model</returns>
        protected virtual GalmeRenGeneralConditionDetailSearchModel PrepareGalmeRenGeneralConditionDetailSearchModel(
            GalmeRenGeneralConditionDetailSearchModel searchModel, galmeren_generalcondition galmeRenGeneralCondition)
        {
            // The search model and the parent condition are both required, because the parent id
            // is copied into the search model.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (galmeRenGeneralCondition == null)
                throw new ArgumentNullException(nameof(galmeRenGeneralCondition));

            searchModel.GalmeRenGeneralConditionId = galmeRenGeneralCondition.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare general condition search model
        /// </summary>
        /// <param name="searchModel">General condition search model</param>
        /// <returns>General condition search model</returns>
        public virtual Task<GalmeRenGeneralConditionSearchModel> PrepareGalmeRenGeneralConditionSearchModelAsync(GalmeRenGeneralConditionSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));          

            //prepare page parameters
            searchModel.SetGridPageSize();

            // No work here is asynchronous, so the prepared model is wrapped in a completed task
            // to fit the async interface.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged general condition list model
        /// </summary>
        /// <param name="searchModel">General condition search model</param>
        /// <returns>General condition list model</returns>
        public virtual async Task<GalmeRenGeneralConditionListModel> PrepareGalmeRenGeneralConditionListModelAsync(GalmeRenGeneralConditionSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter data                      
            var galmeRenGeneralConditions = (await _galmeRenGeneralConditionService.GetAllGalmeRenGeneralConditionsAsync())
                   .ToPagedList(searchModel);

            //prepare list model
            var model = new GalmeRenGeneralConditionListModel().PrepareToGrid(searchModel, galmeRenGeneralConditions, () =>
            {
                // This projection is deferred, so PrepareToGrid runs it and maps only the entities
                // on the current page.
                return galmeRenGeneralConditions.Select(galmeRenGeneralCondition =>
                {
                    //fill in model values from the entity
                    var galmeRenGeneralConditionModel = galmeRenGeneralCondition.ToModel<GalmeRenGeneralConditionModel>();

                    return galmeRenGeneralConditionModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare general condition model
        /// </summary>
        /// <param name="model">General condition model</param>
        /// <param name="galmeRenGeneralCondition">General condition</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>General condition model</returns>
        public virtual async Task<GalmeRenGeneralConditionModel> PrepareGalmeRenGeneralConditionModelAsync(GalmeRenGeneralConditionModel model,
            galmeren_generalcondition galmeRenGeneralCondition, bool excludeProperties = false)
        {
            Func<GalmeRenGeneralConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenGeneralCondition != null)
            {
                //fill in model values from the entity
                model ??= galmeRenGeneralCondition.ToModel<GalmeRenGeneralConditionModel>();

                // The detail grid on the edit screen is filtered by this parent id, so it must be
                // set before the view requests detail rows.
                PrepareGalmeRenGeneralConditionDetailSearchModel(model.GalmeRenGeneralConditionDetailSearchModel, galmeRenGeneralCondition);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Passing false for the default-value flag returns only a stored translation
                    // for this language. An untranslated language then shows an empty field rather
                    // than the standard text, so saving does not copy that text in as a
                    // translation.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenGeneralCondition,entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenGeneralCondition,entity => entity.Description, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(galmeRenGeneralCondition, entity => entity.FullDescription, languageId, false, false);
                };
            }            

            // With excludeProperties set, the Locales already on the model are left untouched, so
            // translations typed in a posted form are not replaced by stored ones.
            if (!excludeProperties)
            {
                // When no entity was given, the configuration stays null and each shop language
                // gets an empty locale entry for a new record.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        /// <summary>
        /// Prepare paged galmeRenGeneralConditionDetail list model
        /// </summary>
        /// <param name="searchModel">GalmeRenGeneralConditionDetail search model</param>
        /// <param name="galmeRenGeneralCondition">General condition</param>
        /// <returns>GalmeRenGeneralConditionDetail list model</returns>
        public virtual async Task<GalmeRenGeneralConditionDetailListModel> PrepareGalmeRenGeneralConditionDetailListModelAsync(GalmeRenGeneralConditionDetailSearchModel searchModel, galmeren_generalcondition galmeRenGeneralCondition)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (galmeRenGeneralCondition == null)
                throw new ArgumentNullException(nameof(galmeRenGeneralCondition));

            //get galmeRenGeneralConditionDetails                      
            var galmeRenGeneralConditionDetails = (await _galmeRenGeneralConditionDetailService
                .GetGalmeRenGeneralConditionDetailsByGalmeRenGeneralConditionIdAsync(galmeRenGeneralCondition.Id)).ToPagedList(searchModel);

            //prepare list model
            var model = new GalmeRenGeneralConditionDetailListModel().PrepareToGrid(searchModel, galmeRenGeneralConditionDetails, () =>
            {
                // This projection is also deferred and runs inside PrepareToGrid for the current
                // page only.
                return galmeRenGeneralConditionDetails.Select(galmeRenGeneralConditionDetail =>
                {
                    //fill in model values from the entity
                    var galmeRenGeneralConditionDetailModel = galmeRenGeneralConditionDetail.ToModel<GalmeRenGeneralConditionDetailModel>();

                    return galmeRenGeneralConditionDetailModel;
                });

            });

            return model;
        }

        /// <summary>
        /// Prepare general condition detail model
        /// </summary>
        /// <param name="model">General condition detail model</param>
        /// <param name="galmeRenGeneralCondition">general condition</param>
        /// <param name="galmeRenGeneralConditionDetail">general condition detail</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>General condition detail model</returns>
        public virtual async Task<GalmeRenGeneralConditionDetailModel> PrepareGalmeRenGeneralConditionDetailModelAsync(GalmeRenGeneralConditionDetailModel model,
            galmeren_generalcondition galmeRenGeneralCondition, galmeren_general_condition_detail galmeRenGeneralConditionDetail, bool excludeProperties = false)
        {
            Func<GalmeRenGeneralConditionDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenGeneralConditionDetail != null)
            {
                //fill in model values from the entity
                model ??= galmeRenGeneralConditionDetail.ToModel<GalmeRenGeneralConditionDetailModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {                    
                    // The same no-default lookup applies here, so a language without a stored
                    // translation gets an empty text.
                    locale.GeneralCondition = await _localizationService.GetLocalizedAsync(galmeRenGeneralConditionDetail, entity => entity.GeneralCondition, languageId, false, false);
                };
            }

            // The parent id is set for both new and existing details so the form posts back linked
            // to its condition. This line reads the condition without a null check, so callers
            // must always pass one.
            model.GalmeRenGeneralConditionId = galmeRenGeneralCondition.Id;

            if (!excludeProperties)
            {
                // For a new detail the configuration is null, which gives one empty locale entry
                // per language.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }           

            return model;
        }

        #endregion
    }
}
