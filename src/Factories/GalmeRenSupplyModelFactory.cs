/*
 * Builds the admin view models for supplies. The search model gets its finished/not-finished
 * filter options and page size. The list model converts local date bounds to UTC, queries the
 * supply service for one page, and maps each entity into a grid row. The edit model is filled from
 * an entity when the caller gives none, and gets one localized block per language with the name,
 * description and body stored for that language.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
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
    /// Represents the GalmeRenSupply model factory implementation
    /// </summary>
    public class GalmeRenSupplyModelFactory : IGalmeRenSupplyModelFactory
    {
        #region Fields
        /// <summary>
        /// Services used by the prepare methods: time zone conversion, resource strings and
        /// localized values, per-language model building, and supply queries.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IGalmeRenSupplyService _galmeRenSupplyService;
        #endregion
        #region Ctor
        public GalmeRenSupplyModelFactory(IDateTimeHelper dateTimeHelper,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IGalmeRenSupplyService galmeRenSupplyService)
        {
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _galmeRenSupplyService = galmeRenSupplyService;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Prepare GalmeRenSupply search model
        /// </summary>
        /// <param name="searchModel">GalmeRenSupply search model</param>
        /// <returns>GalmeRenSupply search model</returns>
        public virtual async Task<GalmeRenSupplySearchModel> PrepareGalmeRenSupplySearchModelAsync(GalmeRenSupplySearchModel searchModel)
        {
            // Every option below is appended to this instance, so the caller must pass a fresh
            // search model.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available finished filter options
            searchModel.AvailableGalmeRenSupplyFinishedOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });
            // The option values are read back in the list method: 0 applies no finished filter, 1
            // asks for finished supplies, and any other nonzero value asks for unfinished ones.
            searchModel.AvailableGalmeRenSupplyFinishedOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.FinishedGalmeRenSupply")
            });
            searchModel.AvailableGalmeRenSupplyFinishedOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotFinishedGalmeRenSupply")
            });

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare GalmeRenSupply list model
        /// </summary>
        /// <param name="searchModel">GalmeRenSupply search model</param>
        /// <returns>GalmeRenSupply list model</returns>
        public virtual async Task<GalmeRenSupplyListModel> PrepareGalmeRenSupplyListModelAsync(GalmeRenSupplySearchModel searchModel)
        {
            // The paged supply list is built from the search model's date bounds, search text,
            // finished filter and page settings.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter supplies
            var createdOnFromValue = !searchModel.CreatedOnFrom.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The end date is converted to UTC and then moved forward one day, so that the whole
            // selected day is included. For example, an end date of the 5th becomes the UTC
            // instant of local midnight starting the 6th. The filter id is passed as null for 0,
            // true for 1 and false otherwise. The one-based grid page is passed as a zero-based
            // index by subtracting one.
            var createdToFromValue = !searchModel.CreatedOnTo.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            //get supplies
            var galmeRenSupplyes = await _galmeRenSupplyService.GetAllGalmeRenSupplysAsync(createdOnFromValue, createdToFromValue, searchModel.SearchText, searchModel.SearchGalmeRenSupplyFinishedId != 0 ? searchModel.SearchGalmeRenSupplyFinishedId == 1 : null, searchModel.Page - 1, searchModel.PageSize);

            //prepare grid model
            var model = await new GalmeRenSupplyListModel().PrepareToGridAsync(searchModel, galmeRenSupplyes, () =>
            {
                // Each entity on the fetched page is mapped to a row model. The grid helper takes
                // its paging totals from the same list.
                return galmeRenSupplyes.SelectAwait(async galmeRenSupply =>
                {
                    var galmeRenSupplyModel = galmeRenSupply.ToModel<GalmeRenSupplyModel>();
                    // The start date is read through Value, so every listed supply is expected to
                    // have one.
                    galmeRenSupplyModel.SupplyStartDateUtc = galmeRenSupply.SupplyStartDateUtc.Value;
                    galmeRenSupplyModel.SupplyEndDateUtc = !galmeRenSupply.SupplyEndDateUtc.HasValue ? null : galmeRenSupply.SupplyEndDateUtc;

                    return galmeRenSupplyModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare GalmeRenSupply model
        /// </summary>
        /// <param name="model">GalmeRenSupply model</param>
        /// <param name="galmeRenSupply">GalmeRenSupply</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>GalmeRenSupply model</returns>
        public virtual async Task<GalmeRenSupplyModel> PrepareGalmeRenSupplyModelAsync(GalmeRenSupplyModel model,
            galmeren_supply galmeRenSupply, bool excludeProperties = false)
        {
            // This stays null when no entity is given, so the per-language models are created
            // without any stored values.
            Func<GalmeRenSupplyLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenSupply != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model passed in by the caller is kept as it is and is not overwritten from
                    // the entity.
                    model = galmeRenSupply.ToModel<GalmeRenSupplyModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Passing false, false returns only the value stored for this language,
                    // without falling back to the entity's default value. Empty fields therefore
                    // stay empty in the editor.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenSupply, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenSupply, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(galmeRenSupply, entity => entity.Body, languageId, false, false);
                };
            }



            // When excludeProperties is true, the locales already on the model, such as the ones
            // posted back with a form, are left untouched.
            if (!excludeProperties) 
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // The caller gets back either the model it passed in or the one newly mapped from the
            // entity.
            return model;
        }



        #endregion
    }
}
