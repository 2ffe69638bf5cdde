/*
 * Builds admin view models for elev_manufacture_of records: a search model with its grid page size
 * set, a paged list model for the grid, and an edit model with one locale entry per language. For
 * the list, the service is asked for one page of records, and each record is mapped to a row
 * model, with its Name and FullDescription run through the HTML formatter. For the edit model,
 * values are copied from the entity only when no model is passed in. Per-language Name and
 * FullDescription values are filled in unless excludeProperties is true.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Directory;
using Nop.Services.Security;
using Nop.Services.Stores;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;
using Nop.Services.Html;
using Nop.Services.Common;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Customers;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the Elev ManufactureOf model factory implementation
    /// </summary>
    public class ElevManufactureOfModelFactory : IElevManufactureOfModelFactory
    {
        #region Fields
        /// <summary>
        /// Dependencies are injected through the constructor and assigned once, so each instance
        /// keeps the same services for its whole lifetime.
        /// </summary>
        private readonly Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevManufactureOfService _elevManufactureOfService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        #endregion

        #region Ctor

        public ElevManufactureOfModelFactory(Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevManufactureOfService elevManufactureOfService,
            IElevAdminModelFactory elevAdminModelFactory,
            IHtmlFormatter htmlFormatter, IAddressService addressService, ICustomerService customerService)
        {
            _customerService = customerService;
            _addressService = addressService;
            _htmlFormatter = htmlFormatter;
            _baseAdminModelFactory = baseAdminModelFactory;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevManufactureOfService = elevManufactureOfService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }
        #endregion


        #region Utilities

        /// <summary>
        /// Prepare ElevManufactureOf search model
        /// </summary>
        /// <param name="searchModel">ElevManufactureOf search model</param>
        /// <returns>ElevManufactureOf search model</returns>
        public virtual Task<ElevManufactureOfSearchModel> PrepareElevManufactureOfSearchModelAsync(ElevManufactureOfSearchModel searchModel)
        {
            // Fails fast on a null search model, before any grid setting is written to it.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Applies the grid page size and page-size options to the same instance that is then
            // returned, so callers see the change on their own object.
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged ElevManufactureOf list model
        /// </summary>
        /// <param name="searchModel">ElevManufactureOf search model</param>
        /// <returns>ElevManufactureOf list model</returns>
        public virtual async Task<ElevManufactureOfListModel> PrepareElevManufactureOfListModelAsync(ElevManufactureOfSearchModel searchModel)
        {
            // The grid's Page is 1-based, while the service takes a 0-based index, so Page 1 is
            // passed on as 0 and Page 3 as 2.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            
            //get elevManufactureOfes
            var elevManufactureOfes = await _elevManufactureOfService.GetAllElevManufactureOfsAsync(null, searchModel.Page - 1, searchModel.PageSize);

            //prepare list model
            var model = new ElevManufactureOfListModel().PrepareToGrid(searchModel, elevManufactureOfes, () =>
            {
                // The projection is lazy, so the rows are mapped only when PrepareToGrid runs this
                // delegate and enumerates the fetched page.
                return elevManufactureOfes.Select(elevManufactureOf =>
                {
                    // Copies the matching properties from the entity first; the two text fields
                    // below then replace the raw values with formatted ones.
                    var elevManufactureOfModel = elevManufactureOf.ToModel<ElevManufactureOfModel>();

                    // Only the second of the six formatting flags is true, so the raw text is
                    // converted for HTML display in the grid cell instead of being shown as
                    // stored.
                    elevManufactureOfModel.Name = _htmlFormatter.FormatText(elevManufactureOf.Name, false, true, false, false, false, false);
                    elevManufactureOfModel.FullDescription = _htmlFormatter.FormatText(elevManufactureOf.FullDescription, false, true, false, false, false, false);

                    return elevManufactureOfModel;
                });
            });

            // The list model carries both the mapped rows and the paging totals taken from the
            // fetched page.
            return model;

        }

        /// <summary>
        /// Prepare ElevManufactureOf model
        /// </summary>
        /// <param name="model">ElevManufactureOf model</param>
        /// <param name="elevManufactureOf">ElevManufactureOf</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevManufactureOf model</returns>
        public virtual async Task<ElevManufactureOfModel> PrepareElevManufactureOfModelAsync(ElevManufactureOfModel model, elev_manufacture_of elevManufactureOf, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so new-record locales are created per language
            // with no values copied from an entity.
            Func<ElevManufactureOfLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevManufactureOf != null)
            {
                //fill in model values from the entity
                if (model == null)
                    model = elevManufactureOf.ToModel<ElevManufactureOfModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask for the stored translation for that language
                    // only, so a language with no translation gets no value instead of the default
                    // text.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevManufactureOf, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevManufactureOf, entity => entity.FullDescription, languageId, false, false);
                };
            }

            // Passing excludeProperties as true leaves any existing Locales untouched, for example
            // on a model that was posted back and is shown again.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // When a model was passed in, this is that same instance, now with its Locales filled.
            return model;
        }

        #endregion
    }
}
