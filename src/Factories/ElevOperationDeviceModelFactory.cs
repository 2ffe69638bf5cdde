/*
 * Builds the admin view models for operation devices: a search model for the list page, a paged
 * grid of device rows, and an edit model with per-language values. The list path reads the grid's
 * 1-based page number and page size from the search model and asks the device service for that
 * page. It then maps each entity to a row whose Name and FullDescription go through the HTML
 * formatter. The edit path maps an entity into a new model only when the caller passes no model,
 * then fills Locales unless excludeProperties is set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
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

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the operation device model factory implementation
    /// </summary>
    public class ElevOperationDeviceModelFactory : IElevOperationDeviceModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Builds the Locales collection of the edit model from the configuration delegate set up
        /// in PrepareElevOperationDeviceModelAsync.
        /// </summary>
        private readonly ILocalizedModelFactory _localizedModelFactory;
        /// <summary>
        /// Supplies the paged device entities behind the list model.
        /// </summary>
        private readonly IElevOperationDeviceService _elevOperationDeviceService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        /// <summary>
        /// Formats the Name and FullDescription columns of each grid row.
        /// </summary>
        private readonly IHtmlFormatter _htmlFormatter;
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor

        public ElevOperationDeviceModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevOperationDeviceService elevOperationDeviceService,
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
            _elevOperationDeviceService = elevOperationDeviceService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion

        /// <summary>
        /// Prepare operation device search model
        /// </summary>
        /// <param name="searchModel">Operation device search model</param>
        /// <returns>Operation device search model</returns>
        public virtual Task<ElevOperationDeviceSearchModel> PrepareElevOperationDeviceSearchModelAsync(ElevOperationDeviceSearchModel searchModel)
        {
            // Null input throws rather than yielding a default search model.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Setting the grid page size is the only work here, so the method completes
            // synchronously and wraps the model in Task.FromResult.
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged operation device list model
        /// </summary>
        /// <param name="searchModel">Operation device search model</param>
        /// <returns>Operation device list model</returns>
        public virtual async Task<ElevOperationDeviceListModel> PrepareElevOperationDeviceListModelAsync(ElevOperationDeviceSearchModel searchModel)
        {
            // Throws on null. Page is 1-based while the service takes a 0-based index, so Page 3
            // with PageSize 15 requests pageIndex 2 with pageSize 15.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get operation devices

            var elevOperationDevicees = await _elevOperationDeviceService.GetAllElevOperationDevicesAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);
            //prepare grid model
            var model = new ElevOperationDeviceListModel().PrepareToGrid(searchModel, elevOperationDevicees, () =>
            {
                // The Select projection is the row-data delegate handed to PrepareToGrid, while
                // the paging figures come from the paged list passed alongside it.
                return elevOperationDevicees.Select((elevOperationDevice) =>
                {
                    // Maps the entity to a row model through the admin mapper. Name and
                    // FullDescription are then replaced with formatted text.
                    var model = elevOperationDevice.ToModel<ElevOperationDeviceModel>();

                    // In the formatter's parameter order this strips no tags and turns plain text
                    // into HTML, with HTML, BBCode and link handling all switched off.
                    model.Name = _htmlFormatter.FormatText(elevOperationDevice.Name, false, true, false, false, false, false);
                    // The description gets the same flags, so both text columns are rendered the
                    // same way in the grid.
                    model.FullDescription = _htmlFormatter.FormatText(elevOperationDevice.FullDescription, false, true, false, false, false, false);

                    return model;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare operation device model
        /// </summary>
        /// <param name="model">Operation device model</param>
        /// <param name="elevOperationDevice">Operation device</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Operation device model</returns>
        public virtual async Task<ElevOperationDeviceModel> PrepareElevOperationDeviceModelAsync(ElevOperationDeviceModel model,
            elev_operation_device elevOperationDevice, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so the localized models are then built without
            // any per-language values taken from an entity.
            Func<ElevOperationDeviceLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevOperationDevice != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // Only a null model is filled from the entity. A model passed in by the caller
                    // keeps its own values and is not remapped.
                    model = elevOperationDevice.ToModel<ElevOperationDeviceModel>();
                }
                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false flags ask only for the value stored for this language, with no
                    // fallback to the entity's default text. Untranslated languages therefore come
                    // back empty.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevOperationDevice, entity => entity.Name, languageId, false, false);
                    // The description is read with the same no-fallback flags as the name.
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevOperationDevice, entity => entity.FullDescription, languageId, false, false);

                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // When excludeProperties is true, Locales is left as it was on the incoming model.
            return model;
        }
    }
}
