/*
 * Handles the admin side of customer support requests: a list page, the grid's JSON rows, and an
 * edit form where staff write a reply. All actions require the single ManageCustomerSupport
 * permission. Saving a non-empty reply also queues a notification to the customer. A generic
 * attribute named CustomerNotifiedOfReply on the request records that an email was queued, and
 * later saves skip the notification while it is true. The request is then updated and the user is
 * sent back to the form or to the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core.Domain.Customers;


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class SupportRequestAdminController : BaseAdminController
    {
        private readonly SupportRequestService _supportRequestService;
        private readonly IPermissionService _permissionService;
        private readonly INotificationService _notificationService;
        private readonly ILocalizationService _localizationService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        /// <summary>
        /// The concrete factory that builds the search page, grid rows and edit form models.
        /// </summary>
        private readonly SupportRequestAdminModelFactory _supportRequestModelFactory;

        public SupportRequestAdminController(SupportRequestService supportRequestService,
            IPermissionService permissionService,
            INotificationService notificationService,
            ILocalizationService localizationService,
            IGenericAttributeService genericAttributeService,
            SupportRequestsMessageService supportRequestsMessageService,
            SupportRequestAdminModelFactory supportRequestModelFactory
            )
        {
            _supportRequestService = supportRequestService;
            _permissionService = permissionService;
            _supportRequestModelFactory = supportRequestModelFactory;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _genericAttributeService = genericAttributeService;
            _supportRequestsMessageService = supportRequestsMessageService;
        }

        /// <summary>
        /// Shows the list page with an empty search model; rows are loaded through the POST
        /// overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageCustomerSupport))
                return AccessDeniedView();

            var model = await _supportRequestModelFactory.PrepareSupportRequestSearchModelAsync(new SupportRequestSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(SupportRequestSearchModel supportRequestSearchModel)
        {
            // Denial comes back as data-table JSON because this action answers the grid's
            // background request.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageCustomerSupport))
                return await AccessDeniedDataTablesJson();

            var model = await _supportRequestModelFactory.PrepareSupportRequestListModelAsync(
                supportRequestSearchModel);

            return Json(model);
        }


        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageCustomerSupport))
                return AccessDeniedView();

            var supportRequest = await _supportRequestService.GetSupportRequestByIdAsync(id);
            if (supportRequest == null)
                return RedirectToAction("List");

            // Builds the form from the stored request alone; false is passed as the third argument
            // because nothing was posted.
            var model = await _supportRequestModelFactory.PrepareSupportRequestModelAsync(null, supportRequest, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/Edit.cshtml", model);
        }


        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(SupportRequestModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageCustomerSupport))
                return AccessDeniedView();

            // The request is loaded first, so an unknown id redirects to List even when the posted
            // form is invalid.
            var supportRequest = await
               _supportRequestService.GetSupportRequestByIdAsync(model.Id);
            
               if (supportRequest == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Only the reply text and the update time are taken over from the form; no other
                // field of the posted model is copied to the request.
                supportRequest.ReplyText = model.ReplyText;
                supportRequest.UpdatedOnUtc = DateTime.UtcNow;

                const string customerNotifiedOfReplyKey = "CustomerNotifiedOfReply";
                // A request with no stored attribute reads as false, meaning the customer has not
                // yet been told of a reply.
                var customerNotifiedOfReply = await _genericAttributeService.GetAttributeAsync<bool>
                    (supportRequest, customerNotifiedOfReplyKey);

                // Both conditions are needed: an empty reply sends nothing, and once the flag is
                // true later edits of the reply send no further email.
                if (!string.IsNullOrEmpty(supportRequest.ReplyText) &&
                    customerNotifiedOfReply == false)
                {
                    // The customer's saved language for the request's store selects the message
                    // language; it reads as 0 when the customer has none stored.
                    int languageId = await _genericAttributeService.GetAttributeAsync<Customer, int>(supportRequest.CustomerId,
                        NopCustomerDefaults.LanguageIdAttribute, supportRequest.StoreId);

                    var queuedEmailId = await _supportRequestsMessageService.SendSupportRequestReplyCustomerNotificationMessageAsync
                        (supportRequest, languageId);

                    // The flag is set only when at least one email was queued; if none was, the
                    // next save with a reply tries again.
                    if (queuedEmailId.Any())
                        //store the value that indicates whether the customer has been notified of the reply
                        await _genericAttributeService.SaveAttributeAsync(supportRequest, customerNotifiedOfReplyKey, true);

                }


                // The request is saved after the notification step, so it is updated even when no
                // email is queued.
                await _supportRequestService.UpdateSupportRequestAsync(supportRequest);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Updated"));

                return continueEditing ? RedirectToAction("Edit", new { id = supportRequest.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _supportRequestModelFactory.PrepareSupportRequestModelAsync(model, supportRequest,
                 true);

            // Failed validation redisplays the form with a model rebuilt from the posted values
            // and the stored request, passing true as the third argument.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/Edit.cshtml", model);
        }
    }
}
