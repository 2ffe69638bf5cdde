/*
 * Builds the admin view models for introduction records: the search model with its grid page size,
 * a paged grid list from the introduction service, and the edit model with per-language Name,
 * Description and Body. The list step turns the 1-based grid page into a zero-based page index for
 * the service. The edit step maps the entity into the model only when no model is passed in, and
 * reads its stored translations for each language.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class GalmeRenIntroDuctionModelFactory : IGalmeRenIntroDuctionModelFactory
    {
        #region Fields

        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IGalmeRenIntroDuctionService _galmeRenIntroDuctionService;

        #endregion

        #region Ctor

        public GalmeRenIntroDuctionModelFactory(ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IGalmeRenIntroDuctionService galmeRenIntroDuctionService)
        {
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _galmeRenIntroDuctionService = galmeRenIntroDuctionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Nothing here is awaited, so the model goes back through a finished task.
        /// </summary>
        public virtual Task<GalmeRenIntroDuctionSearchModel> PrepareGalmeRenIntroDuctionSearchModelAsync(GalmeRenIntroDuctionSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        public virtual async Task<GalmeRenIntroDuctionListModel> PrepareGalmeRenIntroDuctionListModelAsync(GalmeRenIntroDuctionSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Passes null as the first argument and the 1-based grid page minus one as the
            // zero-based page index, so page 1 asks for index 0.
            var galmeRenIntroDuctiones = await _galmeRenIntroDuctionService.GetAllGalmeRenIntroDuctionsAsync(null,
                searchModel.Page - 1,
                searchModel.PageSize);

            // The grid is built synchronously from the already loaded page; each record is mapped
            // straight to its model.
            return new GalmeRenIntroDuctionListModel().PrepareToGrid(searchModel, galmeRenIntroDuctiones, () =>
            {
                return galmeRenIntroDuctiones.Select(galmeRenIntroDuction =>
                {
                    return galmeRenIntroDuction.ToModel<GalmeRenIntroDuctionModel>();
                });
            });
        }

        public virtual async Task<GalmeRenIntroDuctionModel> PrepareGalmeRenIntroDuctionModelAsync(GalmeRenIntroDuctionModel model,
            galmeren_introduction galmeRenIntroDuction, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so new records get locale entries with no stored
            // text.
            Func<GalmeRenIntroDuctionLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenIntroDuction != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = galmeRenIntroDuction.ToModel<GalmeRenIntroDuctionModel>();
                }

                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask only for text stored for that language, with no
                    // fallback to the default value.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenIntroDuction, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenIntroDuction, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(galmeRenIntroDuction, entity => entity.Body, languageId, false, false);
                };
            }

            // Callers set excludeProperties to leave Locales as it is on the model.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        #endregion
    }
}
