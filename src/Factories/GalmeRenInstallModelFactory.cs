/*
 * Builds the admin view models for install records: the search panel, the paged grid and the edit
 * form with per-language text. The search step fills the finished-state dropdown whose values 0, 1
 * and 2 the list step turns into the filter it passes to the install service. The list step also
 * converts the filter dates from the admin's time zone to UTC and turns the 1-based grid page into
 * a zero-based page index. The edit step copies the entity into the model and reads its stored
 * translations for each language.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public class GalmeRenInstallModelFactory : IGalmeRenInstallModelFactory
    {
        #region Fields

        /// <summary>
        /// Converts the search form's local dates into UTC so they can be compared with the stored
        /// UTC dates.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IGalmeRenInstallService _galmeRenInstallService;

        #endregion

        #region Ctor

        public GalmeRenInstallModelFactory(IDateTimeHelper dateTimeHelper,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IGalmeRenInstallService galmeRenInstallService)
        {
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _galmeRenInstallService = galmeRenInstallService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends the dropdown items on each call, so the model should be freshly created or the
        /// items will appear twice.
        /// </summary>
        public virtual async Task<GalmeRenInstallSearchModel> PrepareGalmeRenInstallSearchModelAsync(GalmeRenInstallSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Value 0 means no filter on finished state; the list method maps it to a null filter.
            searchModel.AvailableGalmeRenInstallFinishedOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });
            searchModel.AvailableGalmeRenInstallFinishedOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.FinishedGalmeRenInstall")
            });
            searchModel.AvailableGalmeRenInstallFinishedOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NotFinishedGalmeRenInstall")
            });

            // Sets the grid page size before the model goes to the view.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        public virtual async Task<GalmeRenInstallListModel> PrepareGalmeRenInstallListModelAsync(GalmeRenInstallSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Both bounds use the current user's time zone; a missing date stays null so the
            // service gets no bound on that side.
            var createdOnFromValue = searchModel.CreatedOnFrom == null ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // Moves the upper bound one day past the chosen date, so that an end date at midnight
            // still lets records from later that day fall before the bound.
            var createdToFromValue = searchModel.CreatedOnTo == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            var galmeRenInstalles = await _galmeRenInstallService.GetAllGalmeRenInstallAsync(
                searchStartDateUtc: createdOnFromValue,
                searchEndDateUtc: createdToFromValue,
                searchText: searchModel.SearchText,
                searchGalmeRenInstallFinished: searchModel.SearchGalmeRenInstallFinishedId == 0 ? null : searchModel.SearchGalmeRenInstallFinishedId == 1,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize
            );

            return await new GalmeRenInstallListModel().PrepareToGridAsync(searchModel, galmeRenInstalles, () =>
            {
                // The async projection is lazy; PrepareToGridAsync runs it when it builds the grid
                // rows.
                return galmeRenInstalles.SelectAwait(async (galmeRenInstall) =>
                {
                    var model = galmeRenInstall.ToModel<GalmeRenInstallModel>();
                    // The two UTC dates are set straight from the entity after mapping, so the
                    // model holds the stored values whatever the mapping does with them.
                    model.InstallStartDateUtc = galmeRenInstall.InstallStartDateUtc;
                    model.InstallEndDateUtc = galmeRenInstall.InstallEndDateUtc;
                    return model;
                });
            });
        }

        public virtual async Task<GalmeRenInstallModel> PrepareGalmeRenInstallModelAsync(GalmeRenInstallModel model,
            galmeren_install galmeRenInstall, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so new records get locale entries with no stored
            // text.
            Func<GalmeRenInstallLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (galmeRenInstall != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = galmeRenInstall.ToModel<GalmeRenInstallModel>();
                }

                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask only for text stored for that language, with no
                    // fallback to the default value.
                    locale.Name = await _localizationService.GetLocalizedAsync(galmeRenInstall, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(galmeRenInstall, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(galmeRenInstall, entity => entity.Body, languageId, false, false);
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
