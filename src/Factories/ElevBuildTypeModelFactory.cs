/*
 * Builds the admin view models for elevBuildType records: a search model with its grid page size
 * set, a paged grid whose Name and FullDescription pass through the HTML formatter, and an edit
 * model with one locale entry per language. The list method reads the Page and PageSize that the
 * search-model method seeds through SetGridPageSize. The edit method maps an entity only when no
 * model is supplied, and it loads stored translations only when an entity is given.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Html;
using Nop.Services.Common;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elevBuildType model factory implementation
    /// </summary>
    public class ElevBuildTypeModelFactory : IElevBuildTypeModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevBuildTypeService _elevBuildTypeService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor

        public ElevBuildTypeModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevBuildTypeService elevBuildTypeService,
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
            _elevBuildTypeService = elevBuildTypeService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion

        #region search elevBuildType

        /// <summary>
        /// Prepare elevBuildType search model
        /// </summary>
        /// <param name="searchModel">ElevBuildType search model</param>
        /// <returns>ElevBuildType search model</returns>
        public virtual Task<ElevBuildTypeSearchModel> PrepareElevBuildTypeSearchModelAsync(ElevBuildTypeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Sets PageSize and its options on the search model; the list method later pages with
            // these values, so a search model that skipped this step would keep whatever size it
            // already carried.
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elevBuildType list model
        /// </summary>
        /// <param name="searchModel">ElevBuildType search model</param>
        /// <returns>ElevBuildType list model</returns>
        public virtual async Task<ElevBuildTypeListModel> PrepareElevBuildTypeListModelAsync(ElevBuildTypeSearchModel searchModel)
        {
            // The grid sends a 1-based Page while the service takes a 0-based pageIndex, so the
            // call below subtracts one: Page 3 with PageSize 15 asks for index 2, which is rows 31
            // to 45.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elevBuildType
            var elevBuildTypees = await _elevBuildTypeService.GetAllElevBuildTypesAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new ElevBuildTypeListModel().PrepareToGrid(searchModel, elevBuildTypees, () =>
            {
                // PrepareToGrid runs this projection as a callback, so only the page returned by
                // the service is mapped; the grid totals come from that paged list, not from this
                // sequence.
                return elevBuildTypees.Select(elevBuildType =>
                {
                    //fill in model values from the entity
                    var elevBuildTypeModel = elevBuildType.ToModel<ElevBuildTypeModel>();
                    // Of the formatter's six flags only the second, plain-text-to-HTML conversion,
                    // is true, so stored line breaks become HTML breaks in the grid cell while
                    // HTML, BBCode and link handling stay off. FullDescription below is formatted
                    // the same way.
                    elevBuildTypeModel.Name = _htmlFormatter.FormatText(elevBuildType.Name, false, true, false, false, false, false);
                    elevBuildTypeModel.FullDescription = _htmlFormatter.FormatText(elevBuildType.FullDescription, false, true, false, false, false, false);

                    return elevBuildTypeModel;
                });
            });

            return model;
        }

        #endregion

        #region  Update ElevBuildType

        /// <summary>
        /// Prepare elevBuildType model
        /// </summary>
        /// <param name="model">ElevBuildType model</param>
        /// <param name="elevBuildType">ElevBuildType</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevBuildType model</returns>
        public virtual async Task<ElevBuildTypeModel> PrepareElevBuildTypeModelAsync(ElevBuildTypeModel model,
            elev_build_type elevBuildType, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so locales are prepared without loading any
            // stored translations, as for a new record.
            Func<ElevBuildTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With an entity, a model the caller already has is kept as is; the entity is mapped
            // only when model is null.
            if (elevBuildType != null)
            {
                //fill in model values from the entity
                if (model == null)
                    model = elevBuildType.ToModel<ElevBuildTypeModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Both false arguments turn off the default-language fallback, so a language
                    // with no stored translation gets an empty field instead of the base Name;
                    // FullDescription follows the same rule.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevBuildType, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevBuildType, entity => entity.FullDescription, languageId, false, false);

                };

            }

            // When excludeProperties is true the model keeps the Locales it already has; otherwise
            // the localized model factory builds one entry per language and runs the callback
            // above for each.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        #endregion
    }
}
