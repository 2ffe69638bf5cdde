/*
 * Builds the admin view models for maintenance records: a search model with a three-way finished
 * filter and a grid page size, a paged grid model filled from a date, text and finished query to
 * the maintenance service, and an edit model with per-language Name, Description and Body values.
 * The search model is prepared for the page first and then comes back to the list method, whose
 * Page and PageSize select the slice to fetch. The filter values 0, 1 and 2 added in the search
 * method are turned back into a nullable finished flag in the list method. The injected services
 * are only read after construction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the GalmeRenMaintenance model factory implementation
    /// </summary>
    public class GalmeRenMaintenanceModelFactory : IGalmeRenMaintenanceModelFactory
    {
        #region Fields
        /// <summary>
        /// Used to shift the admin's entered dates from the current user's time zone to UTC before
        /// querying.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Produces one localized model per language for the edit form.
        /// </summary>
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IGalmeRenMaintenanceService _galmeRenMaintenanceService;
        #endregion

        #region Ctor

        /// <summary>
        /// All services arrive by dependency injection, and no field is reassigned afterwards.
        /// </summary>
        public GalmeRenMaintenanceModelFactory(IDateTimeHelper dateTimeHelper,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IGalmeRenMaintenanceService galmeRenMaintenanceService)
        {
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _galmeRenMaintenanceService = galmeRenMaintenanceService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare GalmeRenMaintenance search model
        /// </summary>
        /// <param name="searchModel">GalmeRenMaintenance search model</param>
        /// <returns>GalmeRenMaintenance search model</returns>
        public virtual async Task<GalmeRenMaintenanceSearchModel> PrepareGalmeRenMaintenanceSearchModelAsync(GalmeRenMaintenanceSearchModel searchModel)
        {
            // A null model is rejected before any option is added.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available sample types
            searchModel.AvailableGalmeRenMaintenanceFinishedOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });
            // Value 1 is read by the list method as a finished filter of true.
            searchModel.AvailableGalmeRenMaintenanceFinishedOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.FinishedGalmeRenMaintenance")
            });
            // Value 2 becomes a filter of false, while 0, added first, means no filter at all.
            searchModel.AvailableGalmeRenMaintenanceFinishedOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotFinishedGalmeRenMaintenance")
            });

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The same instance is returned, and options are appended each time, so preparing one
            // model twice adds them twice.
            return searchModel;
        }

        /// <summary>
        /// Prepare paged GalmeRenMaintenance list model
        /// </summary>
        /// <param name="searchModel">GalmeRenMaintenance search model</param>
        /// <returns>GalmeRenMaintenance list model</returns>
        public virtual async Task<GalmeRenMaintenanceListModel> PrepareGalmeRenMaintenanceListModelAsync(GalmeRenMaintenanceSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // A null From date leaves the lower bound open; otherwise the local date is converted
            // to UTC in the user's time zone.
            DateTime? createdOnFromValue = searchModel.CreatedOnFrom == null
                ? null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The To date is moved one day later after conversion so the whole chosen day is
            // included: a To of the 10th becomes midnight starting the 11th local time, expressed
            // in UTC.
            DateTime? createdToFromValue = searchModel.CreatedOnTo == null
                ? null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // The finished argument is null for 0, true for 1 and false for 2 or any other nonzero
            // value. The grid's Page is 1-based, so it is reduced by one for the service's page
            // index; Page 3 with PageSize 15 asks for index 2.
            var galmeRenMaintenancees = await _galmeRenMaintenanceService.GetAllGalmeRenMaintenancesAsync(createdOnFromValue, createdToFromValue,
                searchModel.SearchText, searchModel.SearchGalmeRenMaintenanceFinishedId != 0 ? searchModel.SearchGalmeRenMaintenanceFinishedId == 1 : null, searchModel.Page - 1, searchModel.PageSize);

            //prepare grid model
            var model = await new GalmeRenMaintenanceListModel().PrepareToGridAsync(searchModel, galmeRenMaintenancees, () =>
            {
                //fill in model values from the entity
                return galmeRenMaintenancees.SelectAwait(async galmeRenMaintenance =>
                {
                    //fill in model values from the entity
                    var l = galmeRenMaintenance.ToModel<GalmeRenMaintenanceModel>();
                    galmeRenMaintenance.MaintenanceStartDateUtc = galmeRenMaintenance.MaintenanceStartDateUtc;
                    galmeRenMaintenance.MaintenanceEndDateUtc = galmeRenMaintenance.MaintenanceEndDateUtc;
                    return l;
                });
            });

            // The grid model combines the search model's paging data with the fetched page and its
            // mapped rows.
            return model;
        }

        /// <summary>
        /// Prepare GalmeRenMaintenance model
        /// </summary>
        /// <param name="model">GalmeRenMaintenance model</param>
        /// <param name="galmeRenMaintenance">GalmeRenMaintenance</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>GalmeRenMaintenance model</returns>
        public virtual async Task<GalmeRenMaintenanceModel> PrepareGalmeRenMaintenanceModelAsync(GalmeRenMaintenanceModel model,
            galmeren_maintenance galmeRenMaintenance, bool excludeProperties = false)
        {
            // This stays null when no entity is given, so the localized models get no stored
            // per-language values.
            Func<GalmeRenMaintenanceLocalizedModel, int, Task> localizedModelConfiguration = null;

            // When an entity is given, a model the caller passed in is kept as it is, and one is
            // mapped from the entity only when none was passed.
            if (galmeRenMaintenance != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = galmeRenMaintenance.ToModel<GalmeRenMaintenanceModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // With both flags false, the stored value for exactly this language is read,
                    // and the base text is not substituted when no translation exists.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenMaintenance, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenMaintenance, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(galmeRenMaintenance, entity => entity.Body, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // When excludeProperties is true, Locales is left as the caller or the mapping set it.
            return model;
        }
        #endregion
    }
}
