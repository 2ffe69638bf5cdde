/*
 * Builds the admin view models for warranty maintenance certificates: a search model with filter
 * lists, a paged list model for the grid, and an edit model with dropdowns and per-language
 * titles. The list path converts the optional creation-date range from the admin's time zone to
 * UTC and passes every search filter to IElevWarrantyMaintenanceCertificateService. It then
 * enriches each row of the returned page with a customer full name and an elev type name from
 * further lookups. The edit path maps the entity only when the caller passes no model. It fills
 * store, customer, type, corporation and receipt-report lists whether or not an entity exists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elev WarrantyMaintenanceCertificate model factory implementation for the admin area
    /// </summary>
    public class ElevWarrantyMaintenanceCertificateModelFactory : IElevWarrantyMaintenanceCertificateModelFactory
    {
        #region Fields
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevWarrantyMaintenanceCertificateService _elevWarrantyMaintenanceCertificateService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;
        private readonly IElevTypeService _elevTypeService;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;


        #endregion

        #region Ctor

        public ElevWarrantyMaintenanceCertificateModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            IElevTypeService elevTypeService,
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IElevWarrantyMaintenanceCertificateService elevWarrantyMaintenanceCertificateService,
            IElevAdminModelFactory elevAdminModelFactory)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevTypeService = elevTypeService;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevWarrantyMaintenanceCertificateService = elevWarrantyMaintenanceCertificateService;
            _elevAdminModelFactory = elevAdminModelFactory;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Prepare elev WarrantyMaintenanceCertificate search model
        /// </summary>
        /// <param name="searchModel">Elev ElevWarrantyMaintenanceCertificate search model</param>
        /// <returns>Elev ElevWarrantyMaintenanceCertificate search model</returns>
        public virtual async Task<ElevWarrantyMaintenanceCertificateSearchModel> PrepareElevWarrantyMaintenanceCertificateSearchModelAsync(ElevWarrantyMaintenanceCertificateSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            // These fill the customer, elev type and receipt report dropdowns the search form
            // offers, passing true for the first-item flag without custom text.
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true);
            await _elevAdminModelFactory.PrepareElevTypeAsync(searchModel.AvailableElevTypes, true);
            await _elevAdminModelFactory.PrepareElevReceiptReportsAsync(searchModel.AvailableReceiptReports, true);

            // The page size is set after the lists are filled. The two steps do not depend on each
            // other.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged elev WarrantyMaintenanceCertificate list model
        /// </summary>
        /// <param name="searchModel">ElevWarrantyMaintenanceCertificate search model</param>
        /// <returns>ElevWarrantyMaintenanceCertificate list model</returns>
        public virtual async Task<ElevWarrantyMaintenanceCertificateListModel> PrepareElevWarrantyMaintenanceCertificateListModelAsync(ElevWarrantyMaintenanceCertificateSearchModel searchModel)
        {
            // Throws before any time zone or database call is made.
            ArgumentNullException.ThrowIfNull(searchModel);

            // The From date is entered in the admin's local time and converted to UTC before
            // filtering. An empty From leaves the lower bound open.
            DateTime? startDateValue = searchModel.CreatedOnFrom == null ? null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // One day is added after conversion so the bound covers the whole chosen day. A To
            // date of midnight on one day becomes midnight UTC-converted of the next day, which
            // keeps records created that afternoon. The current time zone is fetched again for
            // this bound.
            DateTime? endDateValue = !searchModel.CreatedOnTo.HasValue ? null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            //get parameters to filter elevWarrantyMaintenanceCertificatees
            var title = searchModel.SearchTitle;
            //get ElevWarrantyMaintenanceCertificate
            var elevWarrantyMaintenanceCertificatees = await _elevWarrantyMaintenanceCertificateService.GetAllElevWarrantyMaintenanceCertificatesAsync(
                customerId: searchModel.SearchCustomertId,
                warrantyId: searchModel.SearchWarrantyMaintenanceCertificateNum,
                elevTypeId: searchModel.SearchElevTypeId,
                startTime: startDateValue,
                endTime: endDateValue,
                elevReportId: searchModel.SearchElevReceiptReportId,
                title: title,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);
            //prepare grid model
            var model = await new ElevWarrantyMaintenanceCertificateListModel().PrepareToGridAsync(searchModel, elevWarrantyMaintenanceCertificatees, () =>
            {
                // SelectAwait is lazy, so the per-row lookups below run only when
                // PrepareToGridAsync enumerates the page. Each row costs two customer queries and
                // one type query.
                return elevWarrantyMaintenanceCertificatees.SelectAwait(async elevWarrantyMaintenanceCertificate =>
                {
                   //fill in model values from the entity
                    var elevWarrantyMaintenanceCertificateModel = elevWarrantyMaintenanceCertificate.ToModel<ElevWarrantyMaintenanceCertificateModel>();
                    // The customer entity is loaded by id first, and its full name is built from
                    // that entity.
                    elevWarrantyMaintenanceCertificateModel.CustomerName = await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(elevWarrantyMaintenanceCertificate.CustomerId));
                    // The type id is read from the mapped model, not the entity. When no type
                    // matches, the null-conditional leaves ElevTypeName null instead of throwing.
                    elevWarrantyMaintenanceCertificateModel.ElevTypeName = (await _elevTypeService.GetElevTypeByIdAsync(elevWarrantyMaintenanceCertificateModel.ElevTypeId))?.Name;

                    return elevWarrantyMaintenanceCertificateModel;

                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevWarrantyMaintenanceCertificate model
        /// </summary>
        /// <param name="model">ElevWarrantyMaintenanceCertificate model</param>
        /// <param name="elevWarrantyMaintenanceCertificate">ElevWarrantyMaintenanceCertificate</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevWarrantyMaintenanceCertificate model</returns>
        public virtual async Task<ElevWarrantyMaintenanceCertificateModel> PrepareElevWarrantyMaintenanceCertificateModelAsync(ElevWarrantyMaintenanceCertificateModel model,
            elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate, bool excludeProperties = false)
        {
            // The delegate stays null unless an entity is supplied, and that null is what is
            // handed to the localized model factory.
            Func<ElevWarrantyMaintenanceCertificateLocalizedModel, int, Task> localizedModelConfiguration = null!;

            if (elevWarrantyMaintenanceCertificate != null)
            {
                //fill in model values from the entity
                model ??= elevWarrantyMaintenanceCertificate.ToModel<ElevWarrantyMaintenanceCertificateModel>();
               
                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Only Title is localized. Both false arguments return just the stored
                    // translation, without falling back to the default-language value.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevWarrantyMaintenanceCertificate, entity => entity.Title, languageId, false, false);
                };
            }

            //prepare available stores
            await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available customers
            await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available elevator types
            await _elevAdminModelFactory.PrepareElevTypeAsync(model.AvailableElevatorTypes, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available Corporations
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //prepare available Receipt Reports
            await _elevAdminModelFactory.PrepareElevReceiptReportsAsync(model.AvailableReceiptReports, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // By this point the five dropdowns have already been filled, each led by the localized
            // empty-item text, regardless of excludeProperties or whether an entity was given.
            // Only the locale rebuild is skipped when excludeProperties is true.
            if (!excludeProperties)
            {
                //prepare localized models
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            // The same model instance the caller passed, or the freshly mapped one, is returned
            // with its lists filled.
            return model;
        }

        #endregion
    }
}
