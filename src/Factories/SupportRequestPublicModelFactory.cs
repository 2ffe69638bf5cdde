/*
 * Builds the public-store view models for support requests and for two storefront widgets.
 * Entity-based methods copy a request's fields and convert its UTC timestamps to the current
 * user's time zone. The widget methods start from the current customer in the work context and
 * check whether that customer is registered. The sign-or-pay widget then runs one lookup per
 * pending document or payment kind and turns every miss into a zero id. Both widget methods fall
 * back to the customer's e-mail for the display name when no full name is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Public;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the support request model factory of the public store
    /// </summary>
    public class SupportRequestPublicModelFactory
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// This service and the six fields after it are used only by
        /// PrepareSignQuoteContractPayInstalmentModelAsync, one lookup each for a kind of item
        /// awaiting signature or payment.
        /// </summary>
        private readonly IElevContractService _elevContractService;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly IElevQuoteService _elevQuoteService;
        private readonly IElevReceiptReportService _elevReceiptReportService;
        private readonly IGalmeRenContractValueService _galmeRenContractValueService;
        /// <summary>
        /// Supplies the current customer for both widget methods; neither method takes a customer
        /// argument.
        /// </summary>
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Only ShowCreateSupportRequestLink is read in this class.
        /// </summary>
        private readonly IxtetiaSettings _ixtetiaSettings;
        private readonly SupportRequestService _supportRequestService;

        #endregion

        #region Ctor

        public SupportRequestPublicModelFactory(ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IElevContractService elevContractService,
            IElevMaintenanceCardService elevMaintenanceCardService,
            IElevMaintenanceContractService elevMaintenanceContractService,
            IElevMaintenanceContractValueService elevMaintenanceContractValueService,
            IElevQuoteService elevQuoteService,
            IElevReceiptReportService elevReceiptReportService,
            IGalmeRenContractValueService galmeRenContractValueService,
            IWorkContext workContext,
            IxtetiaSettings ixtetiaSettings,
            SupportRequestService supportRequestService)
        {
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevContractService = elevContractService;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
            _elevQuoteService = elevQuoteService;
            _elevReceiptReportService = elevReceiptReportService;
            _galmeRenContractValueService = galmeRenContractValueService;
            _workContext = workContext;
            _ixtetiaSettings = ixtetiaSettings;
            _supportRequestService = supportRequestService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Gets the name shown for a customer: the full name, else the e-mail
        /// </summary>
        /// <param name="customer">Customer</param>
        /// <returns>Customer name</returns>
        protected virtual async Task<string> GetCustomerNameAsync(Customer customer)
        {
            // An empty or whitespace-only full name counts as missing, so a customer with blank
            // name attributes is shown by e-mail.
            var fullName = await _customerService.GetCustomerFullNameAsync(customer);

            return string.IsNullOrWhiteSpace(fullName) ? customer.Email : fullName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare the list of a customer's support requests
        /// </summary>
        /// <param name="customer">Customer</param>
        /// <returns>Support request models, newest first</returns>
        public virtual async Task<IList<SupportRequestModel>> PrepareSupportRequestModelsAsync(Customer customer)
        {
            // Fails before the service call, so a null customer never reaches the lookup by
            // customer.Id.
            ArgumentNullException.ThrowIfNull(customer);

            // The list keeps whatever order the service returns; nothing here sorts it.
            var supportRequests = await _supportRequestService.GetSupportRequestsByCustomerIdAsync(customer.Id);

            // Each request is mapped and awaited in turn, with one or two time-zone conversions
            // per request. UpdatedOn stays null for a request that was never updated, so the view
            // can tell the two cases apart.
            return await supportRequests.SelectAwait(async supportRequest => new SupportRequestModel
            {
                Id = supportRequest.Id,
                MessageText = supportRequest.MessageText,
                ReplyText = supportRequest.ReplyText,
                Rating = supportRequest.Rating,
                CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.CreatedOnUtc, DateTimeKind.Utc),
                UpdatedOn = supportRequest.UpdatedOnUtc.HasValue
                    ? await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.UpdatedOnUtc.Value, DateTimeKind.Utc)
                    : null
            }).ToListAsync();
        }

        /// <summary>
        /// Prepare support request creation model
        /// </summary>
        /// <param name="model">Support request creation model; null for a new form</param>
        /// <returns>Support request creation model</returns>
        public virtual Task<CreateSupportRequestModel> PrepareCreateSupportRequestModelAsync(CreateSupportRequestModel model)
        {
            // A posted-back model keeps the values the customer entered; only the captcha flag
            // below is reset.
            model ??= new CreateSupportRequestModel();

            //the plugin has no captcha
            model.DisplayCaptcha = false;

            // No asynchronous work is done, so an already completed task is returned.
            return Task.FromResult(model);
        }

        /// <summary>
        /// Prepare support request editing model
        /// </summary>
        /// <param name="supportRequest">Support request</param>
        /// <returns>Support request editing model</returns>
        public virtual async Task<EditSupportRequestModel> PrepareEditSupportRequestModelAsync(support_request supportRequest)
        {
            // Fails before any time-zone conversion is attempted.
            ArgumentNullException.ThrowIfNull(supportRequest);

            // Maps the same fields, with the same UTC conversion, as the list method; keep both in
            // step when the models change.
            return new EditSupportRequestModel
            {
                Id = supportRequest.Id,
                MessageText = supportRequest.MessageText,
                ReplyText = supportRequest.ReplyText,
                Rating = supportRequest.Rating,
                CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.CreatedOnUtc, DateTimeKind.Utc),
                UpdatedOn = supportRequest.UpdatedOnUtc.HasValue
                    ? await _dateTimeHelper.ConvertToUserTimeAsync(supportRequest.UpdatedOnUtc.Value, DateTimeKind.Utc)
                    : null
            };
        }

        /// <summary>
        /// Prepare the model of the "create a support request" widget
        /// </summary>
        /// <returns>Public info model; ShowLink is off for a guest or when the setting is off</returns>
        public virtual async Task<PublicInfoModel> PreparePublicInfoModelAsync()
        {
            var customer = await _workContext.GetCurrentCustomerAsync();
            // The && short-circuits: when the setting is off, IsRegisteredAsync is not called.
            // With the setting on and a guest, ShowLink is false.
            var model = new PublicInfoModel
            {
                ShowLink = _ixtetiaSettings.ShowCreateSupportRequestLink && await _customerService.IsRegisteredAsync(customer)
            };

            // CustomerName stays unset whenever the link is hidden, so the view should not rely on
            // it in that case.
            if (model.ShowLink)
                model.CustomerName = await GetCustomerNameAsync(customer);

            return model;
        }

        /// <summary>
        /// Prepare the model of the widget that links to what the signed-in customer still has to sign or pay
        /// </summary>
        /// <returns>The model; null for a guest or when there is nothing to sign or pay</returns>
        public virtual async Task<SignQuoteContractPayInstalmentModel> PrepareSignQuoteContractPayInstalmentModelAsync()
        {
            var customer = await _workContext.GetCurrentCustomerAsync();
            // Guests get null before any of the seven lookups run.
            if (!await _customerService.IsRegisteredAsync(customer))
                return null;

            // Each lookup runs in sequence; a null result becomes 0, so 0 in any id means nothing
            // of that kind is waiting. For example, a customer with only a quote ready gets
            // QuoteId set and the other six ids at 0.
            var model = new SignQuoteContractPayInstalmentModel
            {
                QuoteId = (await _elevQuoteService.GetLatestQuoteReadyForSignByCustomerIdAsync(customer.Id))?.Id ?? 0,
                ContractId = (await _elevContractService.GetLatestContractReadyForSignByCustomerIdAsync(customer.Id))?.Id ?? 0,
                MaintenanceContractId = (await _elevMaintenanceContractService.GetLatestMaintenanceContractReadyForSignByCustomerIdAsync(customer.Id))?.Id ?? 0,
                ReceiptReportId = (await _elevReceiptReportService.GetReadyToSignReceiptReportByCustomerIdAsync(customer.Id))?.Id ?? 0,
                MaintenanceCardVisitId = (await _elevMaintenanceCardService.GetReadyVisitToSignByCustomerIdAsync(customer.Id))?.Id ?? 0,
                ContractValueDetailId = (await _galmeRenContractValueService.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id))?.Id ?? 0,
                MaintenanceContractValueDetailId = (await _elevMaintenanceContractValueService.GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(customer.Id))?.Id ?? 0
            };

            // With all seven ids at 0, null is returned so the widget renders nothing. A single
            // non-zero id, as in the quote-only example, keeps the model.
            if (model.QuoteId == 0 && model.ContractId == 0 && model.MaintenanceContractId == 0 && model.ReceiptReportId == 0
                && model.MaintenanceCardVisitId == 0 && model.ContractValueDetailId == 0 && model.MaintenanceContractValueDetailId == 0)
                return null;

            // The name is looked up only after the model is known to be returned, which saves the
            // call for customers with nothing pending.
            model.CustomerName = await GetCustomerNameAsync(customer);

            return model;
        }

        #endregion
    }
}
