/*
 * Serves a registered customer's own support requests through a list page, a form to create one
 * and an edit page for a single request. Every action first reads the current customer from the
 * work context. A customer who is not registered gets Challenge, which asks the authentication
 * scheme to sign the user in. Creating a request stores a support_request tied to the customer and
 * the current store, sends the store-owner notification and redirects to the list route. The pages
 * are filled by SupportRequestPublicModelFactory.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Public;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Web.Framework.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// The customer's support request pages, which the route provider maps and the page-view
    /// cookie filter counts.
    /// </summary>
    public class SupportRequestPublicController : BaseController
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IStoreContext _storeContext;
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Supplies DefaultAdminLanguageId, the language used for the store-owner notification
        /// whatever the customer's own language is.
        /// </summary>
        private readonly LocalizationSettings _localizationSettings;
        /// <summary>
        /// The factory and the two services are taken as concrete classes, not interfaces, so they
        /// must be registered under these exact types for the constructor to resolve.
        /// </summary>
        private readonly SupportRequestPublicModelFactory _supportRequestPublicModelFactory;
        private readonly SupportRequestService _supportRequestService;
        private readonly SupportRequestsMessageService _supportRequestsMessageService;

        #endregion

        #region Ctor

        public SupportRequestPublicController(ICustomerService customerService,
            ILocalizationService localizationService,
            INotificationService notificationService,
            IStoreContext storeContext,
            IWorkContext workContext,
            LocalizationSettings localizationSettings,
            SupportRequestPublicModelFactory supportRequestPublicModelFactory,
            SupportRequestService supportRequestService,
            SupportRequestsMessageService supportRequestsMessageService)
        {
            _customerService = customerService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _storeContext = storeContext;
            _workContext = workContext;
            _localizationSettings = localizationSettings;
            _supportRequestPublicModelFactory = supportRequestPublicModelFactory;
            _supportRequestService = supportRequestService;
            _supportRequestsMessageService = supportRequestsMessageService;
        }

        #endregion

        #region Methods

        public virtual async Task<IActionResult> CustomerSupportRequests()
        {
            var customer = await _workContext.GetCurrentCustomerAsync();
            if (!await _customerService.IsRegisteredAsync(customer))
                return Challenge();

            // The list is built from the signed-in customer, not from any id in the request, so it
            // holds only this customer's data.
            var model = await _supportRequestPublicModelFactory.PrepareSupportRequestModelsAsync(customer);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Public/CustomerSupportRequests.cshtml", model);
        }

        public virtual async Task<IActionResult> CreateSupportRequest()
        {
            // Only the registration check is needed here, because the empty form uses no customer
            // data.
            if (!await _customerService.IsRegisteredAsync(await _workContext.GetCurrentCustomerAsync()))
                return Challenge();

            // The factory is called with null for a blank form; the POST action calls it with the
            // posted model when validation fails.
            var model = await _supportRequestPublicModelFactory.PrepareCreateSupportRequestModelAsync(null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Public/CreateSupportRequest.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> CreateSupportRequest(CreateSupportRequestModel model)
        {
            var customer = await _workContext.GetCurrentCustomerAsync();
            if (!await _customerService.IsRegisteredAsync(customer))
                return Challenge();

            if (ModelState.IsValid)
            {
                // The record is built only from the customer, the current store and the two posted
                // fields, and CreatedOnUtc takes UTC time so stored times do not depend on the
                // server's time zone.
                var supportRequest = new support_request
                {
                    CustomerId = customer.Id,
                    StoreId = (await _storeContext.GetCurrentStoreAsync()).Id,
                    MessageText = model.MessageText,
                    Rating = model.Rating,
                    CreatedOnUtc = DateTime.UtcNow
                };
                // The insert comes before the notification, so the message is built from the
                // stored record.
                await _supportRequestService.InsertSupportRequestAsync(supportRequest);

                //notify the store owner
                await _supportRequestsMessageService.SendNewSupportRequestStoreOwnerNotificationAsync(supportRequest,
                    _localizationSettings.DefaultAdminLanguageId);

                // The success message is queued here and shown after the redirect to the list.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Public.SupportRequestCreatedSuccessfully"));

                // Redirecting after a successful post means that refreshing the list page does not
                // send the form again.
                return RedirectToRoute(IxtetiaDefaults.CustomerSupportRequestsRoute);
            }

            //prepare model
            model = await _supportRequestPublicModelFactory.PrepareCreateSupportRequestModelAsync(model);

            // An invalid form is shown again with the posted model after the factory has prepared
            // it once more.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Public/CreateSupportRequest.cshtml", model);
        }

        public virtual async Task<IActionResult> EditSupportRequest(int id)
        {
            var customer = await _workContext.GetCurrentCustomerAsync();
            if (!await _customerService.IsRegisteredAsync(customer))
                return Challenge();

            //only the customer's own request; any other goes back to the list
            var supportRequest = await _supportRequestService.GetSupportRequestByIdAsync(id);
            // A missing id and another customer's id lead to the same redirect, so the response
            // does not tell the two cases apart.
            if (supportRequest == null || supportRequest.CustomerId != customer.Id)
                return RedirectToRoute(IxtetiaDefaults.CustomerSupportRequestsRoute);

            var model = await _supportRequestPublicModelFactory.PrepareEditSupportRequestModelAsync(supportRequest);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Public/EditSupportRequest.cshtml", model);
        }

        #endregion
    }
}
