/*
 * Builds the admin view models for operation methods: the list page's search model, a paged grid
 * of method rows, and an edit model with per-language Name and FullDescription. A list request
 * turns the grid's 1-based page into the service's 0-based index and fetches one page of methods.
 * Each row's text columns are then run through the HTML formatter. For editing, an entity is
 * mapped only into a missing model, and the localized values are read per language unless
 * excludeProperties is true.
 */
using System;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the operation method model factory implementation
    /// </summary>
    public class ElevOperationMethodModelFactory : IElevOperationMethodModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Turns the configuration delegate into the edit model's Locales collection.
        /// </summary>
        private readonly ILocalizedModelFactory _localizedModelFactory;
        /// <summary>
        /// Source of the paged method entities shown in the grid.
        /// </summary>
        private readonly IElevOperationMethodService _elevOperationMethodService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        /// <summary>
        /// Formats the text columns of every grid row.
        /// </summary>
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor

        public ElevOperationMethodModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevOperationMethodService elevOperationMethodService,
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
            _elevOperationMethodService = elevOperationMethodService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion

        /// <summary>
        /// Prepare operation method search model
        /// </summary>
        /// <param name="searchModel">Operation method search model</param>
        /// <returns>Operation method search model</returns>
        public virtual Task<ElevOperationMethodSearchModel> PrepareElevOperationMethodSearchModelAsync(ElevOperationMethodSearchModel searchModel)
        {
            // A null search model throws at once.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Applies the grid page-size setting. Nothing here awaits, so the result is returned
            // through Task.FromResult.
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged operation method list model
        /// </summary>
        /// <param name="searchModel">Operation method search model</param>
        /// <returns>Operation method list model</returns>
        public virtual async Task<ElevOperationMethodListModel> PrepareElevOperationMethodListModelAsync(ElevOperationMethodSearchModel searchModel)
        {
            // Throws on null. The grid's Page starts at 1 and the service index at 0, so Page 1
            // with PageSize 10 fetches pageIndex 0 with pageSize 10.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get operation methods

            var elevOperationMethodes = await _elevOperationMethodService.GetAllElevOperationMethodsAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);
            //prepare grid model
            var model = new ElevOperationMethodListModel().PrepareToGrid(searchModel, elevOperationMethodes, () =>
            {
                // The projection is passed to PrepareToGrid as the source of row data, alongside
                // the paged list that carries the paging figures.
                return elevOperationMethodes.Select((elevOperationMethod) =>
                {
                    // Maps the method entity to its row model via the admin mapper before the text
                    // fields are replaced.
                    var model = elevOperationMethod.ToModel<ElevOperationMethodModel>();

                    // Flags in the formatter's order: keep tags, convert plain text to HTML, and
                    // allow no HTML, BBCode, link resolution or nofollow.
                    model.Name = _htmlFormatter.FormatText(elevOperationMethod.Name, false, true, false, false, false, false);
                    // FullDescription is formatted with the same flags as Name.
                    model.FullDescription = _htmlFormatter.FormatText(elevOperationMethod.FullDescription, false, true, false, false, false, false);

                    return model;
                });
            });

            // Returns the grid model built from the fetched page.
            return model;
        }

        /// <summary>
        /// Prepare operation method model
        /// </summary>
        /// <param name="model">Operation method model</param>
        /// <param name="elevOperationMethod">Operation method</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Operation method model</returns>
        public virtual async Task<ElevOperationMethodModel> PrepareElevOperationMethodModelAsync(ElevOperationMethodModel model,
            elev_operation_method elevOperationMethod, bool excludeProperties = false)
        {
            // Remains null if no entity is supplied, leaving the localized models without
            // per-language values copied from an entity.
            Func<ElevOperationMethodLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevOperationMethod != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // Mapping runs only when the caller sends no model, so a model supplied by the
                    // caller is returned with its own values.
                    model = elevOperationMethod.ToModel<ElevOperationMethodModel>();
                }
                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // With both flags false, only text stored for this language is returned and
                    // there is no fallback to the default, so a language with no translation shows
                    // a blank field.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevOperationMethod, entity => entity.Name, languageId, false, false);
                    // FullDescription uses the same per-language lookup without fallback.
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevOperationMethod, entity => entity.FullDescription, languageId, false, false);

                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // If excludeProperties is true, Locales keeps whatever the incoming model already
            // held.
            return model;
        }
    }
}
