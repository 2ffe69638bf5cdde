/*
 * Handles the back-office life of installation contracts: listing, creating, editing, customer
 * signing, printing, sending for approval and deleting. Create and both Edit forms map the posted
 * model onto an elev_contract entity and copy the store, corporation and customer from its linked
 * quote. They compare the stored approval flags with the posted ones, and each change from
 * unapproved to approved triggers notifications. Every notification helper renders a fresh PDF of
 * the contract into the export folder and emails it, either to every member of a customer role or
 * to the contract's own customer. Each action first checks its own permission, and delete also
 * requires the admin or owner group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraPrinting;
using ElevReports;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Infrastructure;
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
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Data;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Admin-area controller whose actions render plugin views by full path and redirect back to
    /// List after most successful writes.
    /// </summary>
    public class ElevContractController : BaseAdminController
    {
        
        #region Fields

        /// <summary>
        /// Plugin settings. Only InstallContractAutomaticNumbering is read here, and it decides
        /// whether contract numbers entered by hand are checked for uniqueness.
        /// </summary>
        private readonly IxtetiaSettings _ixtetiaSettings;
        private readonly IWorkContext _workContext;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IAddressAttributeParser _addressAttributeParser;
        private readonly IAddressService _addressService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        private readonly IElevQuoteService _elevQuoteService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly LocalizationSettings _localizationSettings;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IPictureService _pictureService;
        private readonly IUrlRecordService _urlRecordService;
        private readonly IElevContractModelFactory _elevContractModelFactory;
        private readonly IElevContractService _elevContractService;
        /// <summary>
        /// Resolves the export folder where each notification writes its contract PDF.
        /// </summary>
        private readonly INopFileProvider _fileProvider;
        /// <summary>
        /// Sends the approval emails. It receives the contract, the admin language, the recipient
        /// and the PDF's path and file name.
        /// </summary>
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        /// <summary>
        /// Used with the customer repository to list the members of a role by joining mapping rows
        /// to customers.
        /// </summary>
        private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
        private readonly IRepository<Customer> _customerRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies are supplied by dependency injection and stored as they are.
        /// </summary>
        public ElevContractController(
            IxtetiaSettings ixtetiaSettings,
            IWorkContext workContext, 
            IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
            IRepository<Customer> customerRepository,
            LocalizationSettings localizationSettings,
            SupportRequestsMessageService supportRequestsMessageService, 
            INopFileProvider fileProvider, 
            IElevQuoteService elevQuoteService,
            IDateTimeHelper dateTimeHelper, 
            IAddressAttributeParser addressAttributeParser, 
            IAddressService addressService, 
            ICustomerActivityService customerActivityService, 
            ICustomerService customerService, 
            IGenericAttributeService genericAttributeService, 
            ILocalizationService localizationService, 
            ILocalizedEntityService localizedEntityService, 
            INotificationService notificationService, 
            IPermissionService permissionService, 
            IPictureService pictureService, 
            IUrlRecordService urlRecordService, 
            IElevContractModelFactory elevContractModelFactory, 
            IElevContractService elevContractService)
        {
            _ixtetiaSettings = ixtetiaSettings;
            _workContext = workContext;
            _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
            _customerRepository = customerRepository;
            _localizationSettings = localizationSettings;
            _supportRequestsMessageService = supportRequestsMessageService;
            _fileProvider = fileProvider;
            _elevQuoteService = elevQuoteService;
            _dateTimeHelper = dateTimeHelper;
            _addressAttributeParser = addressAttributeParser;
            _addressService = addressService;
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _genericAttributeService = genericAttributeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _pictureService = pictureService;
            _urlRecordService = urlRecordService;
            _elevContractModelFactory = elevContractModelFactory;
            _elevContractService = elevContractService;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Used when the customer has approved a contract and the owners must countersign. It
        /// exports a new PDF, finds the owner role by system name, loads every customer mapped to
        /// that role and sends each one its own email with the same attachment.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignContract(elev_contract elevContract)
        {
            // A random six-digit code keeps repeated exports of the same contract from overwriting
            // each other. For contract 42 the name could be contract_42_381920.pdf.
            var fileName = $"contract_{elevContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(new[]
                {_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName});

            // Export data to PDF
            var report = new ContractRep(elevContract.Id);
            // The report is built from the contract id alone, so it reads the data already saved.
            // Callers therefore save the entity before calling this.
            report.ExportToPdf(filePath);

            // ok, now we need to get the owner group and notify members of the group that contract signed by customer
            var ownerCustomers = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);

            // The join runs against the database and ToList loads the members before any email is
            // sent. A role with no members sends nothing, but the PDF has already been written.
            var ownerCustomerListOfGroup = (from ccr in _customerCustomerRoleMappingRepository.Table 
                join ownerCustomer in _customerRepository.Table
                    on ccr.CustomerId equals ownerCustomer.Id
                where ccr.CustomerRoleId == ownerCustomers.Id
                select ownerCustomer ).ToList() ;
            
            
            // Each email is awaited in turn, so a failure on one member stops the members after it
            // from being notified.
            foreach (var ownerCustomerOfGroup in ownerCustomerListOfGroup)
            {
                await  _supportRequestsMessageService.SendNotifyOwnerGroupThatCustomerSignContract(elevContract,
                    _localizationSettings.DefaultAdminLanguageId, ownerCustomerOfGroup, filePath,
                    fileName);
            }
        }

        /// <summary>
        /// Works like the owner notification, but targets the contracts role and uses the
        /// contracts-group message. Because it writes its own PDF, a customer approval in Edit
        /// produces two PDF files.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerSignContract(elev_contract elevContract)
        {
            var fileName = $"contract_{elevContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(new[]
                {_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName});

            // Export data to PDF
            var report = new ContractRep(elevContract.Id);
            report.ExportToPdf(filePath);

            // ok, now we need to get the contracts group and notify members of the group that contract signed by customer
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.ContractsRoleName);

            // Selects the customers whose role mapping points at the contracts role.
            var contractCustomerListOfGroup = (from ccr in _customerCustomerRoleMappingRepository.Table 
                    join contractCustomer in _customerRepository.Table
                        on ccr.CustomerId equals contractCustomer.Id
                    where ccr.CustomerRoleId == contractRole.Id
                    select contractCustomer ).ToList() ;
            
            
            foreach (var contractCustomer in contractCustomerListOfGroup)
            {
                await  _supportRequestsMessageService.SendNotifyContractGroupThatCustomerSignContract(elevContract,
                    _localizationSettings.DefaultAdminLanguageId, contractCustomer, filePath,
                    fileName);
            }
        }

        /// <summary>
        /// Follows the same pattern for the installations role. No action shown in this controller
        /// calls it.
        /// </summary>
        protected virtual async Task NotifyInstallGroupThatCustomerSignContract(elev_contract elevContract)
        {
            var fileName = $"contract_{elevContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(new[]
                {_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName});

            // Export data to PDF
            var report = new ContractRep(elevContract.Id);
            // Writes yet another uniquely named PDF for this notification.
            report.ExportToPdf(filePath);

            // ok, now we need to get the installations group and notify members of the group that contract signed by customer
            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.InstallaionsRoleName);

            // Selects the customers whose role mapping points at the installations role.
            var installCustomerListOfGroup = (from ccr in _customerCustomerRoleMappingRepository.Table 
                    join installCustomer in _customerRepository.Table
                        on ccr.CustomerId equals installCustomer.Id
                    where ccr.CustomerRoleId == installRole.Id
                    select installCustomer ).ToList() ;
            
            
            foreach (var installCustomer in installCustomerListOfGroup)
            {
                await  _supportRequestsMessageService.SendNotifyInstallGroupThatCustomerSignContract(elevContract,
                    _localizationSettings.DefaultAdminLanguageId, installCustomer, filePath,
                    fileName);
            }
           
        }
        
        /// <summary>
        /// Called once the owner has approved. It sends the contract PDF only to the customer
        /// recorded on the contract, with no role lookup.
        /// </summary>
        protected virtual async Task NotifyCustomerThatOwnerSignContract(elev_contract elevContract)
        {
            var fileName = $"contract_{elevContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            var filePath = _fileProvider.Combine(new[]
                {_fileProvider.MapPath("~/wwwroot/files/exportimport"), fileName});

            // Export data to PDF
            var report = new ContractRep(elevContract.Id);
            report.ExportToPdf(filePath);

            // ok, now we need to get the contract's customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            await  _supportRequestsMessageService.SendNotifyCustomerThatOwnerSignContract(elevContract,
                _localizationSettings.DefaultAdminLanguageId, customer, filePath,
                fileName);
        }
        
        
        private bool IsLocalOrSameHostUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;

            if (Url.IsLocalUrl(url))
                return true;

            // TryCreate fails on relative or malformed input, which makes the whole expression
            // false instead of throwing.
            return Uri.TryCreate(url, UriKind.Absolute, out var uri)
                   && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                   && string.Equals(uri.Host, Request.Host.Host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Saves the Title of each posted locale for its language. An empty Locales collection
        /// saves nothing. It is called after the entity has been inserted or updated, so the entity
        /// has an id to attach the values to.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_contract elevContract,
            ElevContractModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContract,
                    x => x.Title,
                    localized.Title,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends the default route straight to the list page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction(nameof(List));
        }

        /// <summary>
        /// Renders the grid page with an empty search model prepared by the factory.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractList))
                return AccessDeniedView();

            var model = await _elevContractModelFactory.PrepareElevContractSearchModelAsync(new ElevContractSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/List.cshtml", model);
        }

        /// <summary>
        /// Called by the grid for data. A denied request gets the data-table JSON denial rather
        /// than an HTML view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevContractSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractList))
                return await AccessDeniedDataTablesJson();

            var model = await _elevContractModelFactory.PrepareElevContractListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows the create form with a blank model. Passing null as the entity means no existing
        /// contract is loaded.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreate))
                return AccessDeniedView();
            
            var model = await _elevContractModelFactory.PrepareElevContractModelAsync(new ElevContractModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/Create.cshtml", model);
        }
        
        /// <summary>
        /// The save-continue button sets continueEditing to true. FormValueRequired lets this
        /// action handle only posts from the save or save-continue buttons.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevContractModel model, bool continueEditing, IFormCollection form)
        {
            // The uniqueness check below runs only when automatic numbering is off and a number
            // was typed. When numbering is on, or the field is blank, no check is made.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreate))
                return AccessDeniedView();

            // Normalize contract number
            if (!_ixtetiaSettings.InstallContractAutomaticNumbering && !string.IsNullOrWhiteSpace(model.ContractNum))
            {
                // Contract number entered manually by user
                // we need to check to make sure the new contract's number is UNIQUE
                var checkContract =
                    await _elevContractService.GetContractByContractNumAsync(model.ContractNum);
                
                // Any existing contract with the same number is a conflict here, because the new
                // contract has no id yet. The added model error makes ModelState invalid, and the
                // form is shown again.
                if (checkContract != null )
                    ModelState.AddModelError(string.Empty,
                        "رقم عقد التركيب مدخل مسبقا، الرجاء اختيار رقم آخر");
            }
            
            // Failed validation skips the insert and falls through to rebuild the form below.
            if (ModelState.IsValid)
            {
                //elevQuote
                var elevContract = model.ToEntity<elev_contract>();
                // Store, corporation and customer always come from the quote, so any values posted
                // for them are replaced.
                var quote =  await _elevQuoteService.GetElevQuoteByIdAsync(elevContract.QuoteId);
               
                // Automatic store assignment based on quote store
                elevContract.StoreId = quote.StoreId;
                elevContract.CorporateId = quote.CorporationId;
                elevContract.CustomerId = quote.CustomerId;
                
                // CreatedOnUtc is set from the server clock. ContractDateUtc is converted from the
                // admin's current time zone and requires the posted date to have a value.
                elevContract.CreatedOnUtc = DateTime.UtcNow;
                elevContract.ContractDateUtc = _dateTimeHelper.ConvertToUtcTime(model.ContractDateUtc!.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                
                // The insert gives the entity its id, which the activity log message and the
                // locale save both use.
                await  _elevContractService.InsertElevContractAsync(elevContract);
                await _customerActivityService.InsertActivityAsync("AddNewElevContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevContract"), elevContract.Id), elevContract);

                //locales
                await UpdateLocalesAsync(elevContract, model);
                
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractCreatedSuccessfully"));


                // A plain save goes back to the list, and save-continue opens the new contract in
                // Edit.
                if (!continueEditing)
                    return RedirectToAction(nameof(List));

                return RedirectToAction(nameof(Edit), new { id = elevContract.Id });
            }

            // prepare model
            model = await _elevContractModelFactory.PrepareElevContractModelAsync(model, null, true);

            // if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/Create.cshtml", model);
        }
        
        /// <summary>
        /// The id is passed as the view's model, and the view builds the printable report from it.
        /// </summary>
        public virtual async Task<IActionResult> PrintContract(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPrint))
                return AccessDeniedView();
            
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/Report.cshtml", id);
        }
        
        /// <summary>
        /// Sends a contract to the owners for approval. Only a contract signed by the customer and
        /// not yet by the owner triggers the notification. A fully approved or fully unsigned
        /// contract gets an error message. A contract approved by the owner but not the customer
        /// matches no branch and returns to the list silently.
        /// </summary>
        public virtual async Task<IActionResult> SendToManagerForApprove(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractSendManagerToSign))
                return AccessDeniedView();

            // The result is used without a null check, so the id is expected to exist.
            var elevContract = await _elevContractService.GetElevContractByIdAsync(id);

            if (elevContract.ApprovedByCustomer && !elevContract.ApprovedByOwner)
            {
                await NotifyOwnerGroupThatCustomerSignContract(elevContract);
            }else if (elevContract.ApprovedByCustomer && elevContract.ApprovedByOwner)
            {
                _notificationService.ErrorNotification("عقد التركيب  مصدق فعلا من العميل والمدير العام");
            }else if (!elevContract.ApprovedByCustomer && !elevContract.ApprovedByOwner)
            {
                _notificationService.ErrorNotification("يجب تصديق عقد التركيب من العميل أولا");
            }
            

            return RedirectToAction("List");
        }

        /// <summary>
        /// Missing and soft-deleted contracts both go back to the list instead of opening the form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractEdit))
                return AccessDeniedView();

            var elevContract = await _elevContractService.GetElevContractByIdAsync(id);

            if (elevContract == null || elevContract.Deleted)
                return RedirectToAction("List");
            
            var model = await _elevContractModelFactory.PrepareElevContractModelAsync(null, elevContract);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/Edit.cshtml", model);
        }
        
        
        
        /// <summary>
        /// Unlike Create, this action has no FormValueRequired filter.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevContractModel model, bool continueEditing, IFormCollection form)
        {
            // The contract is reloaded by the posted id, so edits apply to the stored row. Deleted
            // or missing contracts go back to the list.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractEdit))
                return AccessDeniedView();

            var elevContract = await _elevContractService.GetElevContractByIdAsync(model.Id);
            
            if (elevContract == null || elevContract.Deleted)
                return RedirectToAction("List");

            // Normalize contract number
            if (!_ixtetiaSettings.InstallContractAutomaticNumbering)
            {
                // Contract number changed manually by user
                // we need to check to make sure the new contract's number is UNIQUE
                var checkContract =
                    await _elevContractService.GetContractByContractNumAsync(model.ContractNum);
                
                // The contract's own row is excluded from the conflict. If contract 7 keeps number
                // A-10, the lookup returns contract 7 and no error is added. This check runs
                // whenever automatic numbering is off, even when the number is unchanged.
                if (checkContract != null && checkContract.Id != elevContract.Id)
                    ModelState.AddModelError(string.Empty,
                        "رقم العقد مدخل مسبقا، الرجاء اختيار رقم آخر");
            }

            if (ModelState.IsValid)
            {
                // The stored flags are captured before ToEntity overwrites them, because the
                // notification checks below compare the old state with the posted one.
                var originalApprovedByCustomer = elevContract.ApprovedByCustomer;
                var originalApprovedByOwner = elevContract.ApprovedByOwner;
                elevContract = model.ToEntity(elevContract);
                // Unlike Create, the date is converted from the server's local kind rather than
                // the admin's time zone, and the cast requires a value.
                elevContract.ContractDateUtc = _dateTimeHelper.ConvertToUtcTime((DateTime)model.ContractDateUtc, DateTimeKind.Local);
                // The quote-derived fields are refreshed on every save, so changing QuoteId also
                // moves the store, corporation and customer.
                var quote = await _elevQuoteService.GetElevQuoteByIdAsync(elevContract.QuoteId);
                elevContract.StoreId = quote.StoreId;
                elevContract.CorporateId = quote.CorporationId;
                elevContract.CustomerId = quote.CustomerId;

                // Saving before notifying matters, because the PDF reports read the contract from
                // storage by id.
                await _elevContractService.UpdateElevContractAsync(elevContract);

                // Check what's going on based on checkboxes checked
                if (!originalApprovedByCustomer && model.ApprovedByCustomer)
                {
                    // Notify owners and contracts groups that customer has approved the contract
                    await NotifyOwnerGroupThatCustomerSignContract(elevContract);
                    // Only a change from unapproved to approved notifies anyone. Clearing a
                    // checkbox, or posting true when it was already true, sends nothing.
                    await NotifyContractGroupThatCustomerSignContract(elevContract);
                }

                // An owner approval emails only the contract's customer. If both flags change in
                // one post, both notification sets are sent.
                if (!originalApprovedByOwner && model.ApprovedByOwner)
                {
                    // Notify Customer that contract was signed by owner
                    await NotifyCustomerThatOwnerSignContract(elevContract);
                }

                // Activity log
                await _customerActivityService.InsertActivityAsync("EditElevContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContract"),
                        elevContract.Id), elevContract);
                
                // Locales are saved after the main update and notifications, so a failed email
                // stops them from being saved.
                await UpdateLocalesAsync(elevContract, model);

                   // The success message is queued for the next rendered page, which survives the
                   // redirect below.
                   _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractUpdatedSuccessfully"));
                
                // Uses the same list-or-edit redirect choice as Create.
                if (!continueEditing)
                        return RedirectToAction(nameof(List));

                return RedirectToAction(nameof(Edit), new { id = elevContract.Id });
            }
            
            // prepare model
            model = await _elevContractModelFactory.PrepareElevContractModelAsync(model, elevContract, true);

            // if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/Edit.cshtml", model);
        }
        
        /// <summary>
        /// Customer-facing signing page, guarded by its own permission. A missing or deleted
        /// contract sends the user back to the Referer page.
        /// </summary>
        public virtual async Task<IActionResult> EditForCustomer(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            var elevContract = await _elevContractService.GetElevContractByIdAsync(id);
            
            if (elevContract == null || elevContract.Deleted)
                return  Redirect(Request.Headers["Referer"].ToString());

            var model = await _elevContractModelFactory.PrepareElevContractModelAsync(null, elevContract);
            // The referring page is kept so the post can return the user where they came from.
            ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/EditForCustomer.cshtml", model);
        }
        
        
        
        /// <summary>
        /// Only the customer approval flag is taken from the post. Other posted fields do not reach
        /// the stored entity, although the locale titles are still saved.
        /// </summary>
        [HttpPost]

        public virtual async Task<IActionResult> EditForCustomer(ElevContractModel model, bool continueEditing, IFormCollection form, string ReturnUrl)
        {
            // Requires the same permission as the page itself. A missing or deleted contract again
            // goes back through the Referer header.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            var elevContract = await _elevContractService.GetElevContractByIdAsync(model.Id);
            
            if (elevContract == null || elevContract.Deleted)
                return  Redirect(Request.Headers["Referer"].ToString());

            if (ModelState.IsValid)
            {
                // Beyond the permission, the signer must be the contract's customer or an admin.
                // Other users get the denied view before anything changes.
                var currentCustomer = await _workContext.GetCurrentCustomerAsync();
                if (elevContract.CustomerId != currentCustomer.Id && !await _customerService.IsAdminAsync(currentCustomer))
                    return AccessDeniedView();

                var originalApprovedByCustomer = elevContract.ApprovedByCustomer;
                // Only the approval flag is copied, after the old value is captured for the change
                // check below.
                elevContract.ApprovedByCustomer = model.ApprovedByCustomer;
                await _elevContractService.UpdateElevContractAsync(elevContract);

                // Check what's going on based on checkboxes checked
                if ( !originalApprovedByCustomer && model.ApprovedByCustomer)
                {                    
                   // Notify owners group that customer has approved the contract
                   await NotifyOwnerGroupThatCustomerSignContract(elevContract);
                   // As in Edit, a first-time customer approval emails both the owners and the
                   // contracts group, each with its own PDF.
                   await NotifyContractGroupThatCustomerSignContract(elevContract);
                }
                
                // Activity log
                await _customerActivityService.InsertActivityAsync("EditElevContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContract"),
                        elevContract.Id), elevContract);
                await UpdateLocalesAsync(elevContract, model);

                // A ReturnUrl that fails the local or same-host check falls back to the list
                // instead of redirecting off-site.
                if (!IsLocalOrSameHostUrl(ReturnUrl))
                    return RedirectToAction(nameof(List));

                return Redirect(ReturnUrl);
               
            }
            // prepare model
            model = await _elevContractModelFactory.PrepareElevContractModelAsync(model, elevContract, true);

            // if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContract/EditForCustomer.cshtml", model);
        }

        
        /// <summary>
        /// Deletion needs both the delete permission and membership in the admin or owner group. A
        /// failed group check shows an error and returns to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractDelete))
                return AccessDeniedView();
                        
            //only customers in Owners and admin roles
            var currentCustomer =  await _workContext.GetCurrentCustomerAsync();
            if (!await _customerService.IsAdminOrInOwnerGroupAsync(currentCustomer))
            {
                _notificationService.ErrorNotification("الحذف غير مسموح إلا للمدراء أو الملاك");
                return RedirectToAction("List");
            }
            
            // A contract that no longer exists returns to the list without logging or a message.
            var elevContract = await _elevContractService.GetElevContractByIdAsync(id);
            if (elevContract == null)
                return RedirectToAction("List");

                // The service does the delete. The entity stays in memory afterwards, so its id
                // can still be written to the activity log.
                await _elevContractService.DeleteElevContractAsync(elevContract);
                
                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContract"),
                        elevContract.Id), elevContract);
                
                // Unlike Edit, a successful delete always returns to the list, with no option to
                // continue editing.
                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractDeletedSuccessfully"));

                return RedirectToAction("List");
           
            
        }

        

        #endregion
    }
}
