/*
 * Builds the admin view models for elev types: a search model for the grid, a paged and
 * HTML-formatted list model for the grid rows, and an edit model with per-language Name and
 * FullDescription values. The list path loads one page of entities from IElevTypeService and maps
 * each one to ElevTypeModel before formatting its text. The edit path maps the entity only when
 * the caller passes no model. It then builds locales through a delegate that reads the entity's
 * stored translations for each language.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elev type model factory implementation for the admin area
    /// </summary>
    public class ElevTypeModelFactory : IElevTypeModelFactory
    {
        #region Fields
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevTypeService _elevTypeService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;


        #endregion

        #region Ctor

        public ElevTypeModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevTypeService elevTypeService,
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
            _elevTypeService = elevTypeService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare elev type search model
        /// </summary>
        /// <param name="searchModel">Elev ElevType search model</param>
        /// <returns>Elev ElevType search model</returns>
        public virtual Task<ElevTypeSearchModel> PrepareElevTypeSearchModelAsync(ElevTypeSearchModel searchModel)
        {
            // No lists or filters are filled here, only the page size, so there is no asynchronous
            // work and the model comes back as an already completed task.
            ArgumentNullException.ThrowIfNull(searchModel);

            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev type list model
        /// </summary>
        /// <param name="searchModel">Elev type search model</param>
        /// <returns>Elev type list model</returns>
        public virtual async Task<ElevTypeListModel> PrepareElevTypeListModelAsync(ElevTypeSearchModel searchModel)
        {
            // The grid's page number starts at 1 and the service takes a zero-based index, so Page
            // 1 requests index 0 and Page 3 requests index 2.
            ArgumentNullException.ThrowIfNull(searchModel);

            //get Elev ElevType
            var elevTypees = await _elevTypeService.GetAllElevTypesAsync(null, searchModel.Page - 1, searchModel.PageSize);

            //prepare grid model
            var model = new ElevTypeListModel().PrepareToGrid(searchModel, elevTypees, () =>
            {
                  // The projection is lazy, so mapping and formatting run only for the rows of the
                  // loaded page when PrepareToGrid enumerates them.
                  return elevTypees.Select(elevType =>
                {
                    //fill in model values from the entity
                    var elevTypeModel = elevType.ToModel<ElevTypeModel>();
                    // With nopCommerce's formatter argument order, only the plain-text-to-HTML
                    // conversion flag is set. Tags are not stripped or allowed, and BBCode and
                    // link resolution stay off, so stored text is shown as encoded HTML with line
                    // breaks kept.
                    elevTypeModel.Name = _htmlFormatter.FormatText(elevType.Name, false, true, false, false, false, false);
                    elevTypeModel.FullDescription = _htmlFormatter.FormatText(elevType.FullDescription, false, true, false, false, false, false);
                    return elevTypeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev type model
        /// </summary>
        /// <param name="model">Elev type model</param>
        /// <param name="elevType">Elev type</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev type model</returns>
        public virtual async Task<ElevTypeModel> PrepareElevTypeModelAsync(ElevTypeModel model,
            elev_type elevType, bool excludeProperties = false)
        {
            // The delegate stays null unless an entity is supplied, and that null is what is
            // handed to the localized model factory.
            Func<ElevTypeLocalizedModel, int, Task> localizedModelConfiguration = null!;

            // A passed-in model, such as one posted back after a failed validation, is kept as it
            // is. The entity is mapped only when model is null.
            if (elevType != null)
            {
                //fill in model values from the entity
                model ??= elevType.ToModel<ElevTypeModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Both false arguments ask for the stored translation alone, with no fallback
                    // to the default-language value. A language with no translation therefore
                    // shows an empty field rather than a copy of Name.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevType, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevType, entity => entity.FullDescription, languageId, false, false);
                };
            }

            // Callers set excludeProperties to keep Locales already bound from a posted form
            // instead of rebuilding them.
            if (!excludeProperties)
            {
                //prepare localized models
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }
           
            return model;
        }

        #endregion
    }
}
