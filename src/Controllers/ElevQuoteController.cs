/*
 * Serves the admin pages and JSON endpoints that list, create, edit, print and delete elev_quote
 * records. Each action checks a permission first and leaves data access to IElevQuoteService and
 * IElevQuoteModelFactory. The approval flags drive notifications: when a save turns
 * ApprovedByCustomer from false to true, a PDF of the quote is exported and emailed to Owner-role
 * and Contracts-role customers, and when ApprovedByOwner turns true, the quote's own customer is
 * emailed. ExportToContract builds an elev_contract from a quote using default clause records. A
 * popup action creates a minimal customer, and two endpoints feed customer and employee dropdowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using ElevReports;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.CSharp;
using Microsoft.Extensions.Options;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Messages;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Extenstions;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using String = System.String;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Inherits admin-area behavior from BaseAdminController, including AccessDeniedView and
    /// AccessDeniedDataTablesJson, which the permission checks below return on denial.
    /// </summary>
    public class ElevQuoteController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Supplies the customer and employee lists behind the two dropdown JSON endpoints at the
        /// end of the class.
        /// </summary>
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly ICustomerRegistrationService _customerRegistrationService;
        private readonly CustomerSettings _customerSettings;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly DateTimeSettings _dateTimeSettings;
        private readonly IStoreContext _storeContext;
        /// <summary>
        /// QuoteAutomaticNumbering decides whether a user-entered quote number is checked for
        /// uniqueness in Create and Edit.
        /// </summary>
        private readonly IxtetiaSettings _ixtetiaSettings;
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Used only by ExportToContract to find an existing contract, read the default clause
        /// records, number the contract and insert it.
        /// </summary>
        private readonly IElevContractService _elevContractService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// DefaultAdminLanguageId is the language passed with every notification email, including
        /// the one sent to the quote's customer.
        /// </summary>
        private readonly LocalizationSettings _localizationSettings;
        /// <summary>
        /// Maps the web-root folder where the notification PDFs are written, and builds their full
        /// paths.
        /// </summary>
        private readonly INopFileProvider _fileProvider;
        /// <summary>
        /// Sends the three kinds of quote-signing emails, each with the exported PDF's path and
        /// file name.
        /// </summary>
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        /// <summary>
        /// Queried directly with the customer repository to find every customer that holds a given
        /// role.
        /// </summary>
        private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
        private readonly IRepository<Customer> _customerRepository;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Builds the search, list, edit and mini-customer models that the views render.
        /// </summary>
        private readonly IElevQuoteModelFactory _elevQuoteModelFactory;
        private readonly IElevQuoteService _elevQuoteService;
        
        #endregion

        #region Ctor
        /// <summary>
        /// All dependencies come from the container and are only stored here; no work is done until
        /// an action runs.
        /// </summary>
        public ElevQuoteController(IElevAdminModelFactory elevAdminModelFactory,
            ICustomerRegistrationService customerRegistrationService,
            CustomerSettings customerSettings,
            IGenericAttributeService genericAttributeService,
            DateTimeSettings dateTimeSettings,
            IStoreContext storeContext,
            IxtetiaSettings ixtetiaSettings,
            IWorkContext workContext,
            IElevContractService elevContractService,
            ICustomerService customerService,
            LocalizationSettings localizationSettings,
            INopFileProvider fileProvider,
            SupportRequestsMessageService supportRequestsMessageService,
            IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
            IRepository<Customer> customerRepository,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IElevQuoteModelFactory elevQuoteModelFactory,
            IElevQuoteService elevQuoteService)
        {
            _elevAdminModelFactory = elevAdminModelFactory;
            _customerRegistrationService = customerRegistrationService;
            _customerSettings = customerSettings;
            _genericAttributeService = genericAttributeService;
            _dateTimeSettings = dateTimeSettings;
            _storeContext = storeContext;
            _ixtetiaSettings = ixtetiaSettings;
            _workContext = workContext;
            _elevContractService = elevContractService;
            _customerService = customerService;
            _localizationSettings = localizationSettings;
            _fileProvider = fileProvider;
            _supportRequestsMessageService = supportRequestsMessageService;
            _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
            _customerRepository = customerRepository;
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevQuoteModelFactory = elevQuoteModelFactory;
            _elevQuoteService = elevQuoteService;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Exports the quote to a fresh PDF, then sends one email per customer that holds the Owner
        /// role, each pointing at the same file.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignQuote(elev_quote elevQuote)
        {
            // The random six-digit suffix makes repeated exports of the same quote unlikely to
            // overwrite one another in the shared folder; for example, quote 42 becomes "quote42_"
            // followed by six digits and ".pdf".
            var fileName = $"quote{elevQuote.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName);
            var report = new QuoteRep(elevQuote.Id);
            // The PDF must be on disk before any email is queued, because only its path and name
            // are handed to the message service.
            report.ExportToPdf(filePath);
            // Get Owner CustomersOwner
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);
            // Joins customers to their role mappings and keeps those mapped to the Owner role; the
            // query runs in the database.
            var query = from ownerCustomer in _customerRepository.Table
                join ccrm in _customerCustomerRoleMappingRepository.Table
                    on ownerCustomer.Id equals ccrm.CustomerId
                where ccrm.CustomerRoleId == ownerRole.Id
                select ownerCustomer;
            // Materializes the recipients before the awaited sends, so no query is still open
            // while emails are queued.
            var ownerCustomers = query.ToList();
            // Send email to all Owner Customers
            foreach (var ownerCustomer in ownerCustomers)
            {
                // All owners get the default admin language, whatever their own language setting
                // is.
                await _supportRequestsMessageService.SendNotifyOwnerGroupThatCustomerSignQuote(elevQuote,
                    _localizationSettings.DefaultAdminLanguageId, ownerCustomer, filePath, fileName);
            }
        }

        /// <summary>
        /// Same export-and-send flow as the owner notification, but the recipients are the
        /// customers in the Contracts role, and a separate PDF file is written for this call.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerSignQuote(elev_quote elevQuote)
        {
            // Generates its own file name, so one Edit that notifies both groups leaves two PDF
            // copies of the quote.
            var fileName = $"quote{elevQuote.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName);
            var report = new QuoteRep(elevQuote.Id);
            report.ExportToPdf(filePath);
            // Get Contract CustomersOwner
            var quoteRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.ContractsRoleName);
            var query = from quoteCustomer in _customerRepository.Table
                join ccrm in _customerCustomerRoleMappingRepository.Table
                    on quoteCustomer.Id equals ccrm.CustomerId
                where ccrm.CustomerRoleId == quoteRole.Id
                select quoteCustomer;
            var quoteCustomers = query.ToList();
            // Send email to all Contract Customers
            foreach (var quoteCustomer in quoteCustomers)
            {
                await _supportRequestsMessageService.SendNotifyContractGroupThatCustomerSignQuote(elevQuote,
                    _localizationSettings.DefaultAdminLanguageId, quoteCustomer, filePath, fileName);
            }
        }

        /// <summary>
        /// Exports a new PDF and emails it to the one customer the quote belongs to, found through
        /// elevQuote.CustomerId.
        /// </summary>
        protected virtual async Task NotifyCustomerThatOwnerSignQuote(elev_quote elevQuote)
        {
            var fileName = $"quote{elevQuote.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName);
            var report = new QuoteRep(elevQuote.Id);
            report.ExportToPdf(filePath);
            // Get Customer Quote Owner
            var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
            // Send email to Quote Customer
            await _supportRequestsMessageService.SendNotifyCustomerThatOwnerSignQuote(elevQuote,
                _localizationSettings.DefaultAdminLanguageId, customer, filePath, fileName);
        }

        /// <summary>
        /// Writes the Title, HeaderTitle and Header localized values once for each language entry
        /// in the model. It runs after insert or update so the entity has its Id, and it does
        /// nothing when Locales is empty.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_quote elevQuote, ElevQuoteModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevQuote,
                    x => x.Title,
                    localized.Title,
                    localized.LanguageId);
                
                await _localizedEntityService.SaveLocalizedValueAsync(elevQuote,
                    x => x.HeaderTitle,
                    localized.HeaderTitle,
                    localized.LanguageId);
                
                await _localizedEntityService.SaveLocalizedValueAsync(elevQuote,
                    x => x.Header,
                    localized.Header,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Validates name for new customer roles.
        /// </summary>
        /// <param name="customerRoles">Candidates for save</param>
        /// <param name="existingCustomerRoles">A list of already added customer roles</param>
        /// <returns>Message about incorrect data</returns>
        protected virtual async Task<string> ValidateCustomerRolesAsync(IList<CustomerRole> customerRoles, IList<CustomerRole> existingCustomerRoles)
        {
            if (customerRoles == null)
                throw new ArgumentNullException(nameof(customerRoles));

            if (existingCustomerRoles == null)
                throw new ArgumentNullException(nameof(existingCustomerRoles));

            // Roles are compared by name: "new" roles are candidates not already held, and
            // "deleted" roles are held ones no longer chosen. The popup passes an empty existing
            // list, so every selected role counts as new and none as deleted.
            var newCustomerRoles = customerRoles.Except(existingCustomerRoles, new CustomerRoleComparerByName()).ToList();
            var deletedCustomerRoles = existingCustomerRoles.Except(customerRoles, new CustomerRoleComparerByName()).ToList();


            // Selecting only the Registered role needs no extra permission. Any other new role, or
            // any removal, needs the ManageAcl permission, and without it the localized error is
            // returned.
            if (newCustomerRoles.Any(role => role.SystemName !=NopCustomerDefaults.RegisteredRoleName) || deletedCustomerRoles.Any())
            {
                //new or deleted roles other than "Registered" one, so check permisston to add/delete customer roles
                if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                    return await _localizationService.GetResourceAsync("Admin.Customers.Customers.CustomerRolesManagingError");
            }

            // Exactly one of Guests or Registered must be chosen. For example, {Registered,
            // Vendors} passes, while {Guests, Registered} or {Vendors} alone each return an error.
            var isGuestsRoleSelected = customerRoles.FirstOrDefault(cr => cr.SystemName == NopCustomerDefaults.GuestsRoleName) != null;
            var isRegisteredRoleSelected = customerRoles.FirstOrDefault(cr => cr.SystemName == NopCustomerDefaults.RegisteredRoleName) != null;
            if (isGuestsRoleSelected && isRegisteredRoleSelected)
                return await _localizationService.GetResourceAsync("Admin.Customers.Customers.GuestsAndRegisteredRolesError");

            if (!isGuestsRoleSelected && !isRegisteredRoleSelected)
                return await _localizationService.GetResourceAsync("Admin.Customers.Customers.AddCustomerToGuestsOrRegisteredRoleError");

            // An empty string means no error; callers test it with string.IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary>
        /// Picks where to send the user back. A non-empty relative local URL is used as is. An
        /// absolute http or https URL is used only when its host and port match the current
        /// request's, compared ignoring case. Anything else, including null, empty or a foreign
        /// host, falls back to the List action.
        /// </summary>
        private IActionResult RedirectToLocalOrList(string url)
        {
            if (!string.IsNullOrEmpty(url) && Url.IsLocalUrl(url))
                return Redirect(url);

            // Uri.TryCreate fails on null or relative input, so those cases reach the List
            // fallback.
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) &&
                string.Equals(uri.Authority, Request.Host.Value, StringComparison.OrdinalIgnoreCase))
                return Redirect(url);

            return RedirectToAction("List");
        }

        #endregion

        #region Methods

        /// <summary>
        /// The bare controller URL always forwards to the quote list.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the list page with an empty search model; the grid then fetches rows through the
        /// POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteSearchModelAsync(new ElevQuoteSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/List.cshtml", model);
        }

        /// <summary>
        /// Returns grid rows as JSON. On denial it returns a DataTables-shaped JSON error rather
        /// than a view, so the grid script can handle it.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevQuoteSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Opens the create form with a fresh model and no entity. The last flag is false here and
        /// true on the redisplay path after a failed post.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(new ElevQuoteModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true when the "save-continue" button was pressed, and the action runs
        /// only if one of the two save buttons posted the form.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevQuoteModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteCreate))
                return AccessDeniedView();

            // The number is checked only when automatic numbering is off and a number was entered.
            // Otherwise the entered QuoteId is saved unchecked.
            if (!_ixtetiaSettings.QuoteAutomaticNumbering && !string.IsNullOrWhiteSpace(model.QuoteId))
            {
                // Validate if user insert quote number that is unique
                var existQuote = await _elevQuoteService.GetQuoteByQuoteIdAsync(model.QuoteId);
                if (existQuote != null)
                {
                    // The duplicate adds a model-level error, which makes ModelState invalid and
                    // sends the form back below.
                    ModelState.AddModelError(string.Empty, "رقم عرض السعر مدخل مسبقا، الرجاء اختيار رقم آخر");
                }
            }
            
            if (ModelState.IsValid)
            {
                var elevQuote = model.ToEntity<elev_quote>();
                // The form's start and end dates are read as local times and stored in UTC through
                // IDateTimeHelper.
                elevQuote.QouteStartDateUtc =
                    _dateTimeHelper.ConvertToUtcTime(model.QouteStartDateUtc, DateTimeKind.Local);
                elevQuote.QouteEndDateUtc =
                    _dateTimeHelper.ConvertToUtcTime(model.QouteEndDateUtc, DateTimeKind.Local);
                elevQuote.CreatedOnUtc = DateTime.UtcNow;
                // Inserting first gives the entity its Id, which the activity log message and the
                // localized values both need.
                await _elevQuoteService.InsertElevQuoteAsync(elevQuote);
                
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevQuote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevQuote"), elevQuote.Id), elevQuote);
                await UpdateLocalesAsync(elevQuote, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevQuoteCreatedSuccessfully"));
                // "Save and continue" reopens the new quote in Edit; plain "Save" returns to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevQuote.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/Create.cshtml", model);
        }

        /// <summary>
        /// Asks the Owner group to approve by re-sending the owner notification. Customer-approved
        /// but not owner-approved sends the emails. Both approved, or neither approved, shows an
        /// error notification. Owner-approved without customer approval matches no branch and just
        /// returns to the list. The Contracts group is not notified here.
        /// </summary>
        public virtual async Task<IActionResult> SendToManagerForApprove(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteSendManagerToSign))
                return AccessDeniedView();

            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote.ApprovedByCustomer && !elevQuote.ApprovedByOwner)
            {
                await NotifyOwnerGroupThatCustomerSignQuote(elevQuote);
            }
            else if (elevQuote.ApprovedByCustomer && elevQuote.ApprovedByOwner)
            {
                _notificationService.ErrorNotification("عرض السعر مصدق فعلا من العميل والمدير العام");
            }
            else if (!elevQuote.ApprovedByCustomer && !elevQuote.ApprovedByOwner)
            {
                _notificationService.ErrorNotification("يجب تصديق عرض السعر من العميل أولا");
            }

            return RedirectToAction("List");
        }

        /// <summary>
        /// Turns a quote into a contract and opens the contract editor. If a contract already
        /// exists for this quote, the user is sent to that contract instead of a second one being
        /// created.
        /// </summary>
        public virtual async Task<IActionResult> ExportToContract(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteExportToContract))
                return AccessDeniedView();

            var quote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            
            // Validate is already to contract if yes then redirect to Edit
            var exist = await _elevContractService.GetContractByQuoteIdAsync(id);
            if (exist != null)
                return RedirectToAction("Edit", "ElevContract", new {id = exist.Id});

            // Each of the six default clause records is fetched, and a missing default becomes Id
            // 0 through the null-conditional and null-coalescing operators.
            var defaultGalmeRenOpening = await _elevContractService.GetDefaultGalmeRenOpeningAsync();
            var galmeRenOpeningId1 = defaultGalmeRenOpening?.Id ?? 0;
            var defaultGalmeRenContractCopy = await _elevContractService.GetDefaultGalmeRenContractCopyAsync();
            var galmeRenContractCopyId1 = defaultGalmeRenContractCopy?.Id ?? 0;
            var defaultGalmeRenContractValue = await _elevContractService.GetDefaultGalmeRenContractValueAsync();
            var galmeRenContractValueId1 = defaultGalmeRenContractValue?.Id ?? 0;
            var defaultGalmeRenGeneralCondition = await _elevContractService.GetDefaultGalmeRenGeneralConditionAsync();
            var galmeRenGeneralConditionId1 = defaultGalmeRenGeneralCondition?.Id ?? 0;
            var defaultGalmeRenIntroDuction = await _elevContractService.GetDefaultGalmeRenIntroDuctionAsync();
            var galmeRenIntroDuctionId1 = defaultGalmeRenIntroDuction?.Id ?? 0;
            var defaultGalmeRenPurposeOfContract = await _elevContractService.GetDefaultGalmeRenPurposeOfContractAsync();
            var galmeRenPurposeOfContractId1 = defaultGalmeRenPurposeOfContract?.Id ?? 0;

            // If any default is 0, no contract is made; an error notification lists the required
            // clause kinds and the user returns to the list.
            if (galmeRenOpeningId1 == 0 || galmeRenContractCopyId1 == 0 || galmeRenContractValueId1 == 0 ||
                galmeRenGeneralConditionId1 == 0 || galmeRenIntroDuctionId1 == 0 || galmeRenPurposeOfContractId1 == 0)
            {
                _notificationService.ErrorNotification("فضلا تأكد من إدخال بنود العقد الأساسية أولا مثل الافتتاحية، نسخ العقد، قيمة العقد، الشروط العامة، مقدمة العقد، الغرض من العقد");
                return RedirectToAction("List");
            }
            // The contract copies customer, store and corporation from the quote, takes a
            // generated number, starts with both approvals false and links the six default
            // clauses.
            var newContract = new elev_contract
            {
                QuoteId = quote.Id,
                ContractNum = await _elevContractService.GenerateContractNumberAsync(),
                ContractDateUtc = DateTime.UtcNow,
                ApprovedByCustomer = false,
                ApprovedByOwner = false,
                CustomerId = quote.CustomerId,
                StoreId = quote.StoreId,
                CorporateId = quote.CorporationId,
                GalmeRenOpeningId = galmeRenOpeningId1,
                GalmeRenContractCopyId = galmeRenContractCopyId1,
                GalmeRenContractValueId = galmeRenContractValueId1,
                GalmeRenGeneralConditionId = galmeRenGeneralConditionId1,
                GalmeRenIntroDuctionId = galmeRenIntroDuctionId1,
                GalmeRenPurposeOfContractId = galmeRenPurposeOfContractId1,
                CreatedOnUtc = DateTime.UtcNow
            };
            // The insert fills newContract.Id, which the redirect to the ElevContract Edit action
            // uses.
            await _elevContractService.InsertElevContractAsync(newContract);
            return RedirectToAction("Edit", "ElevContract", new {id = newContract.Id});
        }

        /// <summary>
        /// Passes only the quote id as the view's model; the Report view works from that id.
        /// </summary>
        public virtual async Task<IActionResult> PrintQuote(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotePrint))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/Report.cshtml", id);
        }
        /// <summary>
        /// Opens the edit form. A missing quote, or one flagged Deleted, sends the user back to the
        /// list instead.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteEdit))
                return AccessDeniedView();

            //try to get a elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null || elevQuote.Deleted)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(null, elevQuote,false);
            
            
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/Edit.cshtml", model);
        }

        /// <summary>
        /// Unlike Create, this post has no FormValueRequired filter, so any post to this action is
        /// handled.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevQuoteModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteEdit))
                return AccessDeniedView();

            //try to get a elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(model.Id);
            if (elevQuote == null || elevQuote.Deleted)
                return RedirectToAction("List");
            
            // Unlike Create, the uniqueness check runs even when QuoteId is blank. A match on the
            // quote being edited is allowed, so saving quote 7 with its own number passes.
            if (!_ixtetiaSettings.QuoteAutomaticNumbering)
            {
                // Validate if user insert quote number that is unique
                var existQuote = await _elevQuoteService.GetQuoteByQuoteIdAsync(model.QuoteId);
                if (existQuote != null && existQuote.Id != elevQuote.Id)
                {
                    ModelState.AddModelError(string.Empty, "رقم عرض السعر مدخل مسبقا، الرجاء اختيار رقم آخر");
                }
            }

            if (ModelState.IsValid)
            {
                // The stored flags are captured before ToEntity overwrites them, so that only a
                // false-to-true change sends mail. For example, stored false with posted true
                // emails the owners and contracts group, while re-saving with true already stored
                // sends nothing.
                var originalApprovedByCustomer = elevQuote.ApprovedByCustomer;
                var originalApprovedByOwner = elevQuote.ApprovedByOwner;
                elevQuote = model.ToEntity(elevQuote);
                elevQuote.QouteStartDateUtc =
                    _dateTimeHelper.ConvertToUtcTime(model.QouteStartDateUtc, DateTimeKind.Local);
                elevQuote.QouteEndDateUtc =
                    _dateTimeHelper.ConvertToUtcTime(model.QouteEndDateUtc, DateTimeKind.Local);

                // The quote is saved before notifying; the PDF report is built from the quote id
                // alone.
                await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
                
                // Notify Owner LevQuote
                if (!originalApprovedByCustomer && model.ApprovedByCustomer)
                {
                    await NotifyOwnerGroupThatCustomerSignQuote(elevQuote);
                    await NotifyContractGroupThatCustomerSignQuote(elevQuote);
                }
                
                // A fresh owner approval emails only the quote's customer.
                if (!originalApprovedByOwner && model.ApprovedByOwner)
                {
                    await NotifyCustomerThatOwnerSignQuote(elevQuote);
                }
                
                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevQuote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevQuote"), elevQuote.Id), elevQuote);
                await UpdateLocalesAsync(elevQuote, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevQuoteUpdatedSuccessfully"));
                return continueEditing ? RedirectToAction("Edit", new { id = elevQuote.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(model, elevQuote, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/Edit.cshtml", model);
        }
        
        /// <summary>
        /// The customer-facing approval page uses the signing permission rather than the edit
        /// permission. A missing or deleted quote sends the user back through RedirectToLocalOrList
        /// using the Referer header.
        /// </summary>
        public virtual async Task<IActionResult> EditForCustomer(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null || elevQuote.Deleted)
                return RedirectToLocalOrList(Request.Headers["Referer"].ToString());

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(null, elevQuote,false);
            
            
            // Hands the referring page to the view so the post can return there through the
            // ReturnUrl form field.
            ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/EditForCustomer.cshtml", model);
        }

        /// <summary>
        /// Lets the quote's owning customer, or an admin, change only ApprovedByCustomer; the
        /// model's other quote fields are not copied onto the entity.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> EditForCustomer(ElevQuoteModel model, bool continueEditing, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(model.Id);
            if (elevQuote == null || elevQuote.Deleted)
                return RedirectToLocalOrList(Request.Headers["Referer"].ToString());

            if (ModelState.IsValid)
            {
                var currentCustomer = await _workContext.GetCurrentCustomerAsync();
                // A customer who does not own the quote and is not an admin is denied before
                // anything is changed.
                if (elevQuote.CustomerId != currentCustomer.Id && !await _customerService.IsAdminAsync(currentCustomer))
                    return AccessDeniedView();

                // The stored value is kept so that only a false-to-true change triggers the two
                // group notifications below.
                var approvedByCustomer = elevQuote.ApprovedByCustomer;
                elevQuote.ApprovedByCustomer = model.ApprovedByCustomer;
                await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
                
                // Notify Owner LevQuote
                if (!approvedByCustomer && model.ApprovedByCustomer)
                {
                    await NotifyOwnerGroupThatCustomerSignQuote(elevQuote);
                    await NotifyContractGroupThatCustomerSignQuote(elevQuote);
                }
                
                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevQuote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevQuote"), elevQuote.Id), elevQuote);
                
                // The posted locale entries are still written, so Title, HeaderTitle and Header
                // can change here too.
                await UpdateLocalesAsync(elevQuote, model);

                // ReturnUrl comes from the form and goes through the same local-or-same-host rule
                // as the Referer.
                return RedirectToLocalOrList(ReturnUrl);
            }

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(model, elevQuote, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/EditForCustomer.cshtml", model);
        }

        /// <summary>
        /// Deleting needs both the delete permission and membership in the admin or owner group;
        /// failing the second shows an error notification and returns to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteDelete))
                return AccessDeniedView();

            var currentCustomer = await _workContext.GetCurrentCustomerAsync();
            if (!await _customerService.IsAdminOrInOwnerGroupAsync(currentCustomer))
            {
                _notificationService.ErrorNotification("الحذف غير مسموح إلا للمدراء أو الملاك");
                return RedirectToAction("List");
            }
            
            //try to get a elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            // An unknown id returns to the list quietly, with no notification.
            if (elevQuote == null)
                return RedirectToAction("List");

            await _elevQuoteService.DeleteElevQuoteAsync(elevQuote);
            
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevQuote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevQuote"), elevQuote.Id), elevQuote);
            
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevQuoteDeletedSuccessfully"));

            return RedirectToAction("List");
        }

        /// <summary>
        /// Opens the mini customer form under the quote-list permission with an empty model and no
        /// entity.
        /// </summary>
        public virtual async Task<IActionResult> CreateCustomerPopup(int elevQuoteId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareCustomerMiniModelAsync(new CustomerMiniModel(), null, false);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/CreateMiniCustomer.cshtml", model);
        }

        /// <summary>
        /// Creates a customer from the popup form. It validates the email and the selected roles,
        /// then inserts the customer, saves its attributes, sets the password and adds the role
        /// mappings. The same view is returned whether creation succeeded or failed.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> CreateCustomerPopup(CustomerMiniModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuoteList))
                return AccessDeniedView();

            //validate email
            if (!string.IsNullOrWhiteSpace(model.Email) &&
                await _customerService.GetCustomerByEmailAsync(model.Email) != null)
            {
                ModelState.AddModelError(string.Empty, "Email is already registered");
            }
            //validate customer roles
            var allCustomerRoles = await _customerService.GetAllCustomerRolesAsync(true);
            // Keeps only the roles whose ids were selected, drawn from all roles including hidden
            // ones. Selected ids that match no role are ignored.
            var newCustomerRoles = new List<CustomerRole>();
            foreach (var customerRole in allCustomerRoles)
                if (model.SelectedCustomerRoleIds.Contains(customerRole.Id))
                    newCustomerRoles.Add(customerRole);
            // Validated against an empty list of existing roles, so any non-Registered choice
            // needs ManageAcl. The error is shown both in the form and as a notification.
            var customerRolesError = await ValidateCustomerRolesAsync(newCustomerRoles, new List<CustomerRole>());
            if (!string.IsNullOrEmpty(customerRolesError))
            {
                ModelState.AddModelError(string.Empty, customerRolesError);
                _notificationService.ErrorNotification(customerRolesError);
            }
            //ensure that valid email address is entered if Registered role is checked to avoid registered customers with empty email address
            if (newCustomerRoles.Any() && newCustomerRoles.FirstOrDefault(c => c.SystemName == NopCustomerDefaults.RegisteredRoleName) != null && !CommonHelper.IsValidEmail(model.Email))
            {
                ModelState.AddModelError(string.Empty, await _localizationService.GetResourceAsync("Admin.Customers.Customers.ValidEmailRequiredRegisteredRole"));
                _notificationService.ErrorNotification(await _localizationService.GetResourceAsync("Admin.Customers.Customers.ValidEmailRequiredRegisteredRole"));
            }

            if (ModelState.IsValid)
            {
                //fill entity from model
                ViewBag.RefreshPage = true;
                var customer = new Customer();
                customer.Email = model.Email;
                customer.Active = model.Active;
                var store = await _storeContext.GetCurrentStoreAsync();
                customer.CustomerGuid = Guid.NewGuid();
                customer.CreatedOnUtc = DateTime.UtcNow;
                customer.LastActivityDateUtc = DateTime.UtcNow;
                customer.RegisteredInStoreId = store.Id;

                // The insert gives the customer an Id, which the attributes and role mappings
                // below depend on.
                await _customerService.InsertCustomerAsync(customer);

                //form fields
                if (_customerSettings.FirstNameEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.FirstNameAttribute, model.FirstName);
                if (_customerSettings.LastNameEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.LastNameAttribute, model.LastName);
                if (_customerSettings.CompanyEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.CompanyAttribute, model.Company);
                if (_customerSettings.StreetAddressEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.StreetAddressAttribute, model.StreetAddress);
                if (_customerSettings.StreetAddress2Enabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.StreetAddress2Attribute, model.StreetAddress2);
                if (_customerSettings.ZipPostalCodeEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.ZipPostalCodeAttribute, model.ZipPostalCode);
                if (_customerSettings.CityEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.CityAttribute, model.City);
                if (_customerSettings.CountyEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.CountyAttribute, model.County);
                if (_customerSettings.CountryEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.CountryIdAttribute, model.CountryId);
                // The state is stored only when both country and state are enabled in the
                // settings.
                if (_customerSettings.CountryEnabled && _customerSettings.StateProvinceEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.StateProvinceIdAttribute, model.StateProvinceId);
                if (_customerSettings.PhoneEnabled)
                    await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.PhoneAttribute, model.Phone);
                // The employee and company flags are saved in every case, unlike the
                // settings-gated fields above.
                await _genericAttributeService.SaveAttributeAsync(customer, IxtetiaDefaults.CustomerIsEmployeeAttribute, model.IsEmployee);
                await _genericAttributeService.SaveAttributeAsync(customer, IxtetiaDefaults.CustomerIsCompanyAttribute, model.IsCompany);

                // The password is set through ChangePasswordAsync using the email, with the
                // old-password check off. A failure only shows notifications, and the customer
                // stays created.
                if (!string.IsNullOrWhiteSpace(model.Password))
                {
                    var changePassRequest = new ChangePasswordRequest(model.Email, false, _customerSettings.DefaultPasswordFormat, model.Password);
                    var changePassResult = await _customerRegistrationService.ChangePasswordAsync(changePassRequest);
                    if (!changePassResult.Success)
                    {
                        foreach (var changePassError in changePassResult.Errors)
                            _notificationService.ErrorNotification(changePassError);
                    }
                }

                //customer roles
                foreach (var customerRole in newCustomerRoles)
                {
                    //ensure that the current customer cannot add/remove to/from "Administrators" system role
                    //if he's not an admin himself
                    if (customerRole.SystemName == NopCustomerDefaults.AdministratorsRoleName &&
                        !await _customerService.IsAdminAsync(await _workContext.GetCurrentCustomerAsync()))
                        continue;

                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping
                    {
                        CustomerId = customer.Id,
                        CustomerRoleId = customerRole.Id
                    });
                }

                // The customer is saved again after the attributes and role mappings have been
                // added.
                await _customerService.UpdateCustomerAsync(customer);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewCustomer", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewCustomer"), customer.Id), customer);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Customers.Customers.Added"));
            }

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevQuote/CreateMiniCustomer.cshtml", model);
        }

        /// <summary>
        /// Returns the customers as id and full-name pairs for a dropdown, with an "empty" item of
        /// value "0" inserted first; two customers produce three items.
        /// </summary>
        public virtual async Task<IActionResult> GetCustomersOnly()
        {
            var lst = await _elevAdminModelFactory.GetCustomersOnlyAsync();
            // Full names are fetched one customer at a time by blocking on each async call inside
            // the projection.
            var result = lst.Select(c => new SelectListItem
            {
                Value = c.Id.ToString(),
                Text = _customerService.GetCustomerFullNameAsync(c).Result
            }).ToList();
            var emptyItem = await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText");

            result.Insert(0, new SelectListItem { Text = emptyItem, Value = "0" });
            return Json(result);
        }

        /// <summary>
        /// Same dropdown shape as GetCustomersOnly, built from the employee list, with the empty
        /// item of value "0" at index 0.
        /// </summary>
        public virtual async Task<IActionResult> GetEmployeesOnly()
        {
            var lst = await _elevAdminModelFactory.GetEmployeesOnlyAsync();
            var result = lst.Select(c => new SelectListItem
            {
                Value = c.Id.ToString(),
                Text = _customerService.GetCustomerFullNameAsync(c).Result
            }).ToList();
            var emptyItem = await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText");
          
            result.Insert(0, new SelectListItem { Text = emptyItem, Value = "0" });
            return Json(result);
        }
        #endregion
    }
}
