/*
 * Builds the admin view models for opening records: a search model that only sets the grid page
 * size, a paged grid model mapped row by row from the opening service, and an edit model with
 * per-language Name, Description and Body values. The search model is prepared for the page and
 * then comes back to the list method, whose Page and PageSize choose the slice fetched. Unlike the
 * maintenance factory, there is no date, text or finished filtering here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the GalmeRenOpening model factory implementation
    /// </summary>
    public class GalmeRenOpeningModelFactory : IGalmeRenOpeningModelFactory
    {
        #region Fields
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IGalmeRenOpeningService _galmeRenOpeningService;
        #endregion

        #region Ctor

        /// <summary>
        /// All services arrive by dependency injection, and no field is reassigned afterwards.
        /// </summary>
        public GalmeRenOpeningModelFactory(ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IGalmeRenOpeningService galmeRenOpeningService)
        {
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _galmeRenOpeningService = galmeRenOpeningService;
        }

        #endregion

        #region Methods

		/// <summary>
		/// Prepare GalmeRenOpening search model
		/// </summary>
		/// <param name="searchModel">GalmeRenOpening search model</param>
		/// <returns>GalmeRenOpening search model</returns>
		public virtual Task<GalmeRenOpeningSearchModel> PrepareGalmeRenOpeningSearchModelAsync(GalmeRenOpeningSearchModel searchModel)
		{
		    // A null model is rejected before the page size is set.
		    if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
			searchModel.SetGridPageSize();

			// Nothing is awaited here, so the prepared model is wrapped in an already completed
			// task.
			return Task.FromResult(searchModel);
		}

        /// <summary>
        /// Prepare paged GalmeRenOpening list model
        /// </summary>
        /// <param name="searchModel">GalmeRenOpening search model</param>
        /// <returns>GalmeRenOpening list model</returns>
        public virtual async Task<GalmeRenOpeningListModel> PrepareGalmeRenOpeningListModelAsync(GalmeRenOpeningSearchModel searchModel)
        {
            // A null model is rejected before the service is called.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get GalmeRenOpenings
            var galmeRenOpeninges = await _galmeRenOpeningService.GetAllGalmeRenOpeningsAsync(null, 
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);
            
            //prepare grid model
            var model = new GalmeRenOpeningListModel().PrepareToGrid(searchModel, galmeRenOpeninges, () =>
            {
                // The service is given null as its first argument and only paging; Page 1 with
                // PageSize 10 fetches page index 0. Mapping is synchronous, so the non-async
                // PrepareToGrid is used.
                return galmeRenOpeninges.Select(galmeRenOpening =>
                {
                    //fill in model values from the entity
                    var galmeRenOpeningModel = galmeRenOpening.ToModel<GalmeRenOpeningModel>();

                    return galmeRenOpeningModel;
                });
            });
            
            // The grid model carries the search model's paging data along with the mapped rows.
            return model;
        }
        
        /// <summary>
        /// Prepare GalmeRenOpening model
        /// </summary>
        /// <param name="model">GalmeRenOpening model</param>
        /// <param name="galmeRenOpening">GalmeRenOpening</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>GalmeRenOpening model</returns>
        public virtual async Task<GalmeRenOpeningModel> PrepareGalmeRenOpeningModelAsync(GalmeRenOpeningModel model,
            galmeren_opening galmeRenOpening, bool excludeProperties = false)
        {
            // This stays null when no entity is given, so the localized models get no stored
            // per-language values.
            Func<GalmeRenOpeningLocalizedModel, int, Task> localizedModelConfiguration = null;

            // When an entity is given, a model passed in by the caller is kept, and one is mapped
            // from the entity only when none was passed.
            if (galmeRenOpening != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                   model = galmeRenOpening.ToModel<GalmeRenOpeningModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // With both flags false, the stored value for exactly this language is read,
                    // and the base text is not substituted when no translation exists.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenOpening, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenOpening, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(galmeRenOpening, entity => entity.Body, languageId, false, false);
                };
            }

            //prepare localized models
                if (!excludeProperties)
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // When excludeProperties is true, Locales is left untouched.
            return model;
        }
        #endregion
    }
}
