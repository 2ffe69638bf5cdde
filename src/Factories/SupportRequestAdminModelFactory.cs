using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the support request model factory of the admin area
    /// </summary>
    public class SupportRequestAdminModelFactory
    {
        #region Fields

        private readonly CatalogSettings _catalogSettings;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IStoreService _storeService;
        private readonly SupportRequestService _supportRequestService;

        #endregion

        #region Ctor

        public SupportRequestAdminModelFactory(CatalogSettings catalogSettings,
            IBaseAdminModelFactory baseAdminModelFactory,
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IStoreService storeService,
            SupportRequestService supportRequestService)
        {
            _catalogSettings = catalogSettings;
            _baseAdminModelFactory = baseAdminModelFactory;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _storeService = storeService;
            _supportRequestService = supportRequestService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Prepare the customer info shown for a support request
        /// </summary>
        /// <param name="customerId">Customer identifier</param>
        /// <returns>Customer full name and e-mail; empty when the customer no longer exists</returns>
        protected virtual async Task<string> PrepareCustomerInfoAsync(int customerId)
        {
            var customer = await _customerService.GetCustomerByIdAsync(customerId);
            if (customer == null)
                return string.Empty;

            var fullName = await _customerService.GetCustomerFullNameAsync(customer);
            if (string.IsNullOrWhiteSpace(fullName))
                return customer.Email;

            return string.IsNullOrWhiteSpace(customer.Email) ? fullName : $"{fullName} ({customer.Email})";
        }

        /// <summary>
        /// Fill in the model members that the mapping ignores
        /// </summary>
        /// <param name="model">Support request model</param>
        /// <param name="supportRequest">Support request</param>
        /// <param name="showStoreName">Whether there is more than one store</param>
        protected virtual async Task PrepareSupportRequestDetailsAsync(SupportRequestModel model, support_request supportRequest, bool showStoreName)
        {
            model.CustomerInfo = await PrepareCustomerInfoAsync(supportRequest.CustomerId);

            // Dates are stored in UTC and shown in the admin's time zone
            model.CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.CreatedOnUtc, DateTimeKind.Utc);
            model.UpdatedOn = supportRequest.UpdatedOnUtc.HasValue
                ? await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.UpdatedOnUtc.Value, DateTimeKind.Utc)
                : null;

            model.ShowStoreName = showStoreName;
            model.StoreName = showStoreName ? (await _storeService.GetStoreByIdAsync(supportRequest.StoreId))?.Name : string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare support request search model
        /// </summary>
        /// <param name="searchModel">Support request search model</param>
        /// <returns>Support request search model</returns>
        public virtual async Task<SupportRequestSearchModel> PrepareSupportRequestSearchModelAsync(SupportRequestSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available stores
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

            searchModel.HideStoresList = _catalogSettings.IgnoreStoreLimitations || searchModel.AvailableStores.SelectionIsNotPossible();

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged support request list model
        /// </summary>
        /// <param name="searchModel">Support request search model</param>
        /// <returns>Support request list model</returns>
        public virtual async Task<SupportRequestListModel> PrepareSupportRequestListModelAsync(SupportRequestSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // The dates are entered in the admin's time zone; the end date is moved one day
            // forward so the whole chosen day is included
            var createdOnFromValue = searchModel.CreatedOnFrom == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            var createdToFromValue = searchModel.CreatedOnTo == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            //get support requests
            var supportRequests = await _supportRequestService.GetAllSupportRequestsAsync(
                createdFromUtc: createdOnFromValue,
                createdToUtc: createdToFromValue,
                searchText: searchModel.SearchText,
                storeId: searchModel.SearchStoreId,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            var showStoreName = (await _storeService.GetAllStoresAsync()).Count > 1;

            //prepare list model
            var model = await new SupportRequestListModel().PrepareToGridAsync(searchModel, supportRequests, () =>
            {
                return supportRequests.SelectAwait(async supportRequest =>
                {
                    //fill in model values from the entity
                    var supportRequestModel = supportRequest.ToModel<SupportRequestModel>();

                    await PrepareSupportRequestDetailsAsync(supportRequestModel, supportRequest, showStoreName);

                    return supportRequestModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare support request model
        /// </summary>
        /// <param name="model">Support request model</param>
        /// <param name="supportRequest">Support request</param>
        /// <param name="excludeProperties">Whether to keep the values posted in the model instead of taking them from the entity</param>
        /// <returns>Support request model</returns>
        public virtual async Task<SupportRequestModel> PrepareSupportRequestModelAsync(SupportRequestModel model,
            support_request supportRequest, bool excludeProperties = false)
        {
            if (supportRequest == null)
                throw new ArgumentNullException(nameof(supportRequest));

            //fill in model values from the entity
            if (model == null || !excludeProperties)
                model = supportRequest.ToModel<SupportRequestModel>();
            else
            {
                // Only the reply is edited, so the posted reply is kept and the rest comes from the entity
                model.MessageText = supportRequest.MessageText;
                model.Rating = supportRequest.Rating;
            }

            var showStoreName = (await _storeService.GetAllStoresAsync()).Count > 1;
            await PrepareSupportRequestDetailsAsync(model, supportRequest, showStoreName);

            return model;
        }

        #endregion
    }
}
