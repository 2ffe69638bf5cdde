/*
 * Admin MVC controller for maintenance contracts and their per-contract conditions. It handles
 * list, create, edit, print, approval and delete actions, and each action first checks a
 * permission through the permission service. Entities are read and written through the contract
 * service, view models come from the model factory, and each successful change is followed by an
 * activity-log entry and, for contracts and conditions, a save of per-language localized text.
 * When a save turns a contract's customer or owner approval from false to true, the notify helpers
 * export the contract report to a PDF on disk and hand its path to the message service for each
 * recipient. Popup actions re-render their view with a refresh flag, while the no-popup and
 * customer actions send the browser back to the Referer address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using ElevReports;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Controllers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Extenstions;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// AccessDeniedView, AccessDeniedDataTablesJson and the admin-area behaviour used by every
    /// action come from the BaseAdminController base class.
    /// </summary>
    public class ElevMaintenanceContractController : BaseAdminController
	{
		#region Fields

		/// <summary>
		/// Its MaintenanceContractAutomaticNumbering flag decides whether Edit checks a typed
		/// contract number for clashes, and Create consults it in its first number check.
		/// </summary>
		private readonly IxtetiaSettings _ixtetiaSettings;
		private readonly ICustomerActivityService _customerActivityService;
		private readonly ILocalizationService _localizationService;
		private readonly ILocalizedEntityService _localizedEntityService;
		private readonly INotificationService _notificationService;
		private readonly IPermissionService _permissionService;
		private readonly ISettingService _settingService;
		private readonly IElevMaintenanceContractModelFactory _elevElevMaintenanceContractModelFactory;
		private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Builds and queues the notification messages. Each helper below passes it the contract, a
        /// language id, a recipient, and the PDF path and file name.
        /// </summary>
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        /// <summary>
        /// Maps the web-root export folder where the contract PDFs are written before they are
        /// attached.
        /// </summary>
        private readonly INopFileProvider _fileProvider;
        /// <summary>
        /// Queried directly, joined with the role-mapping repository, to collect every customer
        /// that holds a given role.
        /// </summary>
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
        /// <summary>
        /// DefaultAdminLanguageId sets the language of every notification sent from this
        /// controller, whoever the recipient is.
        /// </summary>
        private readonly LocalizationSettings _localizationSettings;

		#endregion

		#region Ctor

		/// <summary>
		/// Every dependency is resolved by dependency injection and stored unchanged in its
		/// matching field; no other work happens here.
		/// </summary>
		public ElevMaintenanceContractController(IxtetiaSettings ixtetiaSettings,
            LocalizationSettings localizationSettings,
            IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
            ICustomerService customerService,
            SupportRequestsMessageService supportRequestsMessageService,
            INopFileProvider fileProvider,
            IRepository<Customer> customerRepository,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
			ILocalizationService localizationService,
			ILocalizedEntityService localizedEntityService,
			INotificationService notificationService,
			IPermissionService permissionService,
			ISettingService settingService,
			IElevMaintenanceContractModelFactory elevElevMaintenanceContractModelFactory,
			IElevMaintenanceContractService elevMaintenanceContractService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
		{
			_ixtetiaSettings = ixtetiaSettings;
            _localizationSettings = localizationSettings;
            _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
            _customerService = customerService;
            _supportRequestsMessageService = supportRequestsMessageService;
            _fileProvider = fileProvider;

            _customerRepository = customerRepository;
            _dateTimeHelper = dateTimeHelper;
			_customerActivityService = customerActivityService;
			_localizationService = localizationService;
			_localizedEntityService = localizedEntityService;
			_notificationService = notificationService;
			_permissionService = permissionService;
			_settingService = settingService;
			_elevElevMaintenanceContractModelFactory = elevElevMaintenanceContractModelFactory;
			_elevMaintenanceContractService = elevMaintenanceContractService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

		#endregion Ctor

        #region Utilities

        /// <summary>
        /// Saves each locale's Title as a localized value of the contract under that locale's
        /// LanguageId, one call per entry; an empty Locales list writes nothing. The contract must
        /// already be inserted, because localized values are keyed by the entity's Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_contract elevMaintenanceContract, ElevMaintenanceContractModel model)
        {
            foreach (var local in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContract,
                    x => x.Title,
                    local.Title,
                    local.LanguageId);
            }
        }

        /// <summary>
        /// Same pattern for a contract condition, storing each locale's Condition text against the
        /// condition entity.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_maintenance_contract_condition elevMaintenanceCardVisit, ElevMaintenanceContractConditionModel model)
        {
            foreach (var local in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceCardVisit,
                    x => x.Condition,
                    local.Condition,
                    local.LanguageId);
            }
        }

        /// <summary>
        /// Notifies every customer in the owner role that the customer has signed. It writes one
        /// PDF of the contract and sends one message per owner, and all of those messages share
        /// that same file as their attachment.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            #region Export to pdf

            // A six-digit random code keeps names apart when the same contract is exported more
            // than once, e.g. contract 42 could become maintenanceContract_42_583910.pdf.
            string attachmentFileName = $"maintenanceContract_{elevMaintenanceContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            // MapPath turns the app-relative folder into a physical path, and Combine appends the
            // file name, so the PDF lands inside the web root's export folder.
            string attachmentFilePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), attachmentFileName);
            // The report is built from the contract Id alone, not from the in-memory entity. The
            // callers run these helpers only after the update has been saved.
            var report = new ElevMaintenanceContractRep(elevMaintenanceContract.Id);
            report.ExportToPdf(attachmentFilePath);

            #endregion Export to pdf

            // Looks up the owner role by its system name; the role's Id is the only filter applied
            // to the join below.
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);

            // Inner-joins customers to their role mappings and keeps rows whose role matches.
            // ToList runs the query once, so the list is fully loaded before any message is
            // awaited.
            var ownerCustomers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, ownerCustomer => ownerCustomer.Id, ccrm => ccrm.CustomerId, (ownerCustomer, ccrm) => new { ownerCustomer, ccrm })
                .Where(joined => joined.ccrm.CustomerRoleId == ownerRole.Id)
                .Select(joined => joined.ownerCustomer).ToList();

            // With no owner-role members the PDF is still written, but no message is sent.
            foreach (var ownerCustomer in ownerCustomers)
            {
                await _supportRequestsMessageService.NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract, _localizationSettings.DefaultAdminLanguageId, ownerCustomer, attachmentFilePath, attachmentFileName);
            }
        }

        /// <summary>
        /// Same steps as the owner helper, but the recipients are members of the contracts role and
        /// a different message method is called.
        /// </summary>
        protected virtual async Task SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            #region Export to pdf

            // Each helper writes its own PDF with a fresh random suffix. An edit that notifies
            // both owners and the contracts group therefore produces two files for the same
            // contract.
            string attachmentFileName = $"maintenanceContract_{elevMaintenanceContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            string attachmentFilePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), attachmentFileName);
            var report = new ElevMaintenanceContractRep(elevMaintenanceContract.Id);
            report.ExportToPdf(attachmentFilePath);

            #endregion Export to pdf

            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.ContractsRoleName);

            var contractCustomers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, contractCustomer => contractCustomer.Id, ccrm => ccrm.CustomerId, (contractCustomer, ccrm) => new { contractCustomer, ccrm })
                .Where(joined => joined.ccrm.CustomerRoleId == contractRole.Id)
                .Select(joined => joined.contractCustomer).ToList();

            foreach (var contractCustomer in contractCustomers)
            {
                await _supportRequestsMessageService.SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract, _localizationSettings.DefaultAdminLanguageId, contractCustomer, attachmentFilePath, attachmentFileName);
            }
        }

        /// <summary>
        /// Same export-then-send pattern, aimed at customers in the maintenance role.
        /// </summary>
        protected virtual async Task SendNotifyMaintenanceGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            #region Export to pdf

            string attachmentFileName = $"maintenanceContract_{elevMaintenanceContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            string attachmentFilePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), attachmentFileName);
            var report = new ElevMaintenanceContractRep(elevMaintenanceContract.Id);
            report.ExportToPdf(attachmentFilePath);

            #endregion Export to pdf

            // Despite the variable name installRole, this holds the role looked up by
            // MaintenanceRoleName.
            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.MaintenanceRoleName);

            var installCustomers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, maintenanceCustomer => maintenanceCustomer.Id, ccrm => ccrm.CustomerId, (maintenanceCustomer, ccrm) => new { maintenanceCustomer, ccrm })
                .Where(joined => joined.ccrm.CustomerRoleId == installRole.Id)
                .Select(joined => joined.maintenanceCustomer).ToList();

            foreach (var installCustomer in installCustomers)
            {
                await _supportRequestsMessageService.SendNotifyMaintenanceGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract, _localizationSettings.DefaultAdminLanguageId, installCustomer, attachmentFilePath, attachmentFileName);
            }
        }

        /// <summary>
        /// Sends to a single recipient, the customer recorded on the contract, after exporting the
        /// PDF in the same way as the group helpers.
        /// </summary>
        protected virtual async Task SendNotifyCustomerThatOwnerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            #region Export to pdf

            string attachmentFileName = $"maintenanceContract_{elevMaintenanceContract.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
            string attachmentFilePath = _fileProvider.Combine(_fileProvider.MapPath("~/wwwroot/files/exportimport"), attachmentFileName);
            var report = new ElevMaintenanceContractRep(elevMaintenanceContract.Id);
            report.ExportToPdf(attachmentFilePath);

            #endregion Export to pdf

            // The recipient is found through the contract's CustomerId, not through any role.
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);

            // The message is still rendered in the default admin language, even though it goes to
            // the contract's customer.
            await _supportRequestsMessageService.SendNotifyCustomerThatOwnerSignMaintenanceContract(elevMaintenanceContract, _localizationSettings.DefaultAdminLanguageId, customer, attachmentFilePath, attachmentFileName);
        }

        #endregion

        #region Maintenance Contract Conditions
        /// <summary>
        /// Grid data source for the conditions of one contract. It returns a JSON list model built
        /// by the factory for the searched contract.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractConditions(ElevMaintenanceContractConditionSearchModel searchModel)
        {
            // The grid calls this action by AJAX, so a denied request gets a data-tables JSON
            // response instead of a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return await AccessDeniedDataTablesJson();

            // An unknown contract id throws an ArgumentException here rather than redirecting,
            // because there is no page to redirect a grid request to.
            var mc0 = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(searchModel.ElevMaintenanceContractId);
            if (mc0 == null)
                throw new ArgumentException("No elevMaintenanceContract found with the specified id");
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionListModelAsync(searchModel, mc0);

            return Json(model);
        }
        /// <summary>
        /// Opens the add-condition popup for a contract. The factory gets a blank model, the parent
        /// contract, and null for the condition because none exists yet.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionCreatePopup(int elevMaintenanceContractId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractId);
            //try to get a service with the specified id
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(new ElevMaintenanceContractConditionModel(), elevMaintenanceContract, null);

            // The view path is absolute, since the plugin's views sit outside the default view
            // locations.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Saves a new condition posted from the popup. It runs only when the parent contract still
        /// exists and model validation passed.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionCreatePopup(ElevMaintenanceContractConditionModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract1 = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.ElevMaintenanceContractId);
            // Without the parent contract no condition is inserted, and the action redirects away
            // instead.
            if (elevMaintenanceContract1 == null)
                return RedirectToAction("ElevMaintenanceContractConditionss");
            // The valid path runs insert, activity log and locales in that order. The log message
            // and the localized values both need the Id that the insert assigns.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevMaintenanceContractConditions = model.ToEntity<elev_maintenance_contract_condition>();
                // After this call the entity carries its generated Id, which is used in the log
                // text below.
                await _elevMaintenanceContractService.InsertElevMaintenanceContractConditionsAsync(elevMaintenanceContractConditions);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMaintenanceContractConditions", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaintenanceContractConditions"), elevMaintenanceContractConditions.Id), elevMaintenanceContractConditions);

                //locales
                await UpdateLocalesAsync(elevMaintenanceContractConditions, model);

                // The same popup view is rendered again with RefreshPage set, instead of
                // redirecting, so the popup page itself receives the success flag.
                ViewBag.RefreshPage = true;
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
            }

            //prepare model
            model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract1, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Opens the edit popup. It loads the condition, then its parent contract through the
        /// condition's ElevMaintenanceContractId, and redirects to List if either one is missing.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            //try to get a elevMaintenanceContractCondition with the specified id
            var elevMaintenanceContractCondition = await _elevMaintenanceContractService.GetElevMaintenanceContractConditionsByIdAsync(id);
            if (elevMaintenanceContractCondition == null)
                return RedirectToAction("List");
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractCondition.ElevMaintenanceContractId);
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");
            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceContractCondition);

            // The factory received a null model, so it builds the form entirely from the stored
            // condition and contract.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditPopup.cshtml", model);
        }

        /// <summary>
        /// Saves an edited condition from the popup. Both the condition and its parent contract are
        /// loaded again, so an Id from the form that no longer exists leads to a redirect.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionEditPopup(ElevMaintenanceContractConditionModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            //try to get a elevMaintenanceContractCondition with the specified id
            var elevMaintenanceContractCondition = await _elevMaintenanceContractService.GetElevMaintenanceContractConditionsByIdAsync(model.Id);
            if (elevMaintenanceContractCondition == null)
                return RedirectToAction("List");
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractCondition.ElevMaintenanceContractId);
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity rather than creating a new one, so
                // the stored record keeps its identity for the update.
                elevMaintenanceContractCondition = model.ToEntity(elevMaintenanceContractCondition);
                await _elevMaintenanceContractService.UpdateElevMaintenanceContractConditionsAsync(elevMaintenanceContractCondition);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContractConditions", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContractConditions"), elevMaintenanceContractCondition.Id), elevMaintenanceContractCondition);

                //locales
                await UpdateLocalesAsync(elevMaintenanceContractCondition, model);

                // As in create, the popup is re-rendered with RefreshPage set instead of
                // redirecting.
                ViewBag.RefreshPage = true;
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditPopup.cshtml", model);
            }


            //prepare model
            model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, elevMaintenanceContractCondition, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditPopup.cshtml", model);
        }

        /// <summary>
        /// Full-page edit of a condition, guarded by a different permission from the popup actions.
        /// It uses the browser's Referer header as the place to return to.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionsEditNoPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a elevMaintenanceContractCondition with the specified id
            var elevMaintenanceContractCondition = await _elevMaintenanceContractService.GetElevMaintenanceContractConditionsByIdAsync(id);
            // When the condition is missing, the browser is sent back to the Referer page rather
            // than to List.
            if (elevMaintenanceContractCondition == null)
                return Redirect(Request.Headers["Referer"].ToString());
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractCondition.ElevMaintenanceContractId);
            if (elevMaintenanceContract == null)
                return Redirect(Request.Headers["Referer"].ToString());

            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceContractCondition);
            // The Referer address is handed to the view so the form can post it back as ReturnUrl.
            ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditNoPopup.cshtml", model);
        }

        /// <summary>
        /// Saves a full-page condition edit, then redirects to the ReturnUrl that the GET action
        /// put into the form.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionsEditNoPopup(ElevMaintenanceContractConditionModel model, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a elevMaintenanceContractCondition with the specified id
            var elevMaintenanceContractCondition = await _elevMaintenanceContractService.GetElevMaintenanceContractConditionsByIdAsync(model.Id);
            if (elevMaintenanceContractCondition == null)
                return Redirect(ReturnUrl);
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractCondition.ElevMaintenanceContractId);
            if (elevMaintenanceContract == null)
                return Redirect(ReturnUrl);

            if (ModelState.IsValid)
            {
                elevMaintenanceContractCondition = model.ToEntity(elevMaintenanceContractCondition);

                await _elevMaintenanceContractService.UpdateElevMaintenanceContractConditionsAsync(elevMaintenanceContractCondition);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContractConditions", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContractConditions"), elevMaintenanceContractCondition.Id), elevMaintenanceContractCondition);

                //locales
                await UpdateLocalesAsync(elevMaintenanceContractCondition, model);

                // On success the user goes back to the page they came from, not to a list in this
                // controller.
                return Redirect(ReturnUrl);
            }

            // An invalid post rebuilds the model from the stored condition, passing null for the
            // model. The redisplayed form therefore shows the saved values, not the values that
            // failed validation.
            model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceContractCondition);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditNoPopup.cshtml", model);
        }


        /// <summary>
        /// Deletes a condition from the grid by AJAX. A missing id throws instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractConditionDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            //try to get a elevMaintenanceContractCondition with the specified id
            var elevMaintenanceContractCondition = await _elevMaintenanceContractService.GetElevMaintenanceContractConditionsByIdAsync(id)
                                                   ?? throw new ArgumentException("No elevMaintenanceContractCondition found with the specified id");

            // The entity is deleted first; its in-memory Id is still available for the log message
            // that follows.
            await _elevMaintenanceContractService.DeleteElevMaintenanceContractConditionsAsync(elevMaintenanceContractCondition);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMaintenanceContractConditions", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaintenanceContractConditions"), elevMaintenanceContractCondition.Id), elevMaintenanceContractCondition);

            // Returns an empty JSON result, which is enough for the grid's delete call.
            return new NullJsonResult();
        }
        #endregion

        #region ElevMaintenanceContract
        //list
        public virtual async Task<IActionResult> List()
        {
            // Shows the contract list page with an empty search model prepared by the factory; the
            // rows are loaded separately by the POST List action.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractList))
                return AccessDeniedView();
            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractSearchModelAsync(new ElevMaintenanceContractSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevMaintenanceContractSearchModel searchModel)
        {
            // Grid data source for contracts. A denied request gets data-tables JSON because the
            // call comes from the grid, not from a page load.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractListModelAsync(searchModel);

            return Json(model);
        }

        //create
        public virtual async Task<IActionResult> Create()
        {
            // Shows a blank create form; null is passed for the contract because none exists yet.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(new ElevMaintenanceContractModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the save-continue button was
        /// pressed. FormValueRequired selects this action only when the form contains save or
        /// save-continue.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevMaintenanceContractModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCreate))
                return AccessDeniedView();

            #region Check Maintenance Contract Num

            // With manual numbering and a non-blank number, an existing contract holding the same
            // number adds a model-level error that blocks the insert.
            if (!_ixtetiaSettings.MaintenanceContractAutomaticNumbering && !string.IsNullOrWhiteSpace(model.MaintenanceContractNum))
            {
                var contractNum0 = await _elevMaintenanceContractService.GetMaintenanceContractByContractNumAsync(model.MaintenanceContractNum);
                if (contractNum0 != null)
                {
                    ModelState.AddModelError(string.Empty, "رقم عقد الصيانة مدخل مسبقا، الرجاء اختيار رقم آخر");
                }
            }
            // This lookup runs whatever the numbering setting is, so any typed number that is
            // already in use fails validation. A blank number skips both checks.
            var check1 = false;
            if (!string.IsNullOrWhiteSpace(model.MaintenanceContractNum))
            {
                var contractNum0 = await _elevMaintenanceContractService.GetMaintenanceContractByContractNumAsync(model.MaintenanceContractNum);
                check1 = contractNum0 != null;
            }
            if (check1)
            {
                ModelState.AddModelError(string.Empty, "رقم عقد الصيانة مدخل مسبقا، الرجاء اختيار رقم آخر");
            }

            #endregion Check Maintenance Contract Num
            // Any number error added above makes ModelState invalid, so the form is shown again
            // instead of saving.
            if (ModelState.IsValid)
            {
                // The three contract dates are copied explicitly from the model after mapping, so
                // the entity holds exactly the values that were posted.
                var elevMaintenanceContract = model.ToEntity<elev_maintenance_contract>();
                elevMaintenanceContract.MaintenanceContractDateUtc = model.MaintenanceContractDateUtc;
                elevMaintenanceContract.MaintenanceContractStartDateUtc = model.MaintenanceContractStartDateUtc;
                elevMaintenanceContract.MaintenanceContractEndDateUtc = model.MaintenanceContractEndDateUtc;

                // The creation time is stamped in UTC on the server and is never taken from the
                // form.
                elevMaintenanceContract.CreatedOnUtc = DateTime.UtcNow;
                // The insert assigns the Id that the activity log, the localized titles and the
                // continue-editing redirect all rely on.
                await _elevMaintenanceContractService.InsertElevMaintenanceContractAsync(elevMaintenanceContract);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMaintenanceContract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaintenanceContract"), elevMaintenanceContract.Id), elevMaintenanceContract);

                // Localized titles are saved only after the insert, because they are keyed by the
                // new contract's Id.
                await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elevmaintenancecontract.CreatedSuccessfully"));
                // Save-continue opens the new contract's edit page; plain save returns to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMaintenanceContract.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/Create.cshtml", model);
        }

        //Print
        public virtual async Task<IActionResult> PrintMaintenanceContract(int id)
        {

            // Only the permission is checked here; the id goes to the report view as its model
            // without a lookup.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPrint))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/Report.cshtml", id);
        }

        //SendToManagerForApprove
        public virtual async Task<IActionResult> SendToManagerForApprove(int id)
        {
            // Notifies the owner group about a contract the customer has already approved. Other
            // approval states only produce a message.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractSendManagerForSign))
                return AccessDeniedView();

            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id);
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");

            // The owners are notified only when the customer has approved and the owner has not.
            if (elevMaintenanceContract != null && elevMaintenanceContract.ApprovedByCustomer && !elevMaintenanceContract.ApprovedByOwner)
            {
                await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
            }
            else
            if (elevMaintenanceContract.ApprovedByCustomer && elevMaintenanceContract.ApprovedByOwner)
            {
                // When both sides have already approved, an error notification is shown and
                // nothing is sent.
                _notificationService.ErrorNotification("عقد الصيانة مصدق فعلا من العميل والمدير العام");
            }
            else
            if (!elevMaintenanceContract.ApprovedByCustomer && !elevMaintenanceContract.ApprovedByOwner)
            {
                 // When neither side has approved, an error notification asks for the customer's
                 // approval first.
                 _notificationService.ErrorNotification("يجب تصديق عقد الصيانة من العميل أولا");
            }

            // Every branch ends here. A contract approved by the owner but not by the customer
            // matches none of the branches and returns without any notification.
            return RedirectToAction("List");
        }

        //edit
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            // Loads the contract for editing and redirects to List when the id is unknown. The
            // showtour parameter is accepted but not read.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractEdit))
                return AccessDeniedView();
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id);
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");
            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(null, elevMaintenanceContract);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/Edit.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMaintenanceContractModel model, bool continueEditing)
        {
            // Saves an edited contract. The contract is loaded again by the posted Id, so a
            // contract that was deleted meanwhile leads to a redirect.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractEdit))
                return AccessDeniedView();
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.Id);
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");

            #region Check Maintenance Contract Num

            // With manual numbering, a match is rejected only when it is another contract. For
            // example, saving contract 7 with its own number passes, while using contract 9's
            // number adds an error.
            if (!_ixtetiaSettings.MaintenanceContractAutomaticNumbering)
            {
                var contractNum0 = await _elevMaintenanceContractService.GetMaintenanceContractByContractNumAsync(model.MaintenanceContractNum);
                if (contractNum0 != null && contractNum0.Id != elevMaintenanceContract.Id)
                {
                    ModelState.AddModelError(string.Empty, "رقم عقد الصيانة مدخل مسبقا، الرجاء اختيار رقم آخر");
                }
            }

            #endregion Check Maintenance Contract Num

            if (ModelState.IsValid)
            {
                // The stored approval flags are read before ToEntity overwrites them; otherwise
                // the checks below could not tell that a flag had just turned true.
                var originalApprovedByCustomer = elevMaintenanceContract.ApprovedByCustomer;
                var originalApprovedByOwner = elevMaintenanceContract.ApprovedByOwner;
                // ToEntity copies the posted fields onto the loaded entity, including both
                // approval flags, and the dates are then set explicitly.
                elevMaintenanceContract = model.ToEntity(elevMaintenanceContract);
                elevMaintenanceContract.MaintenanceContractDateUtc = model.MaintenanceContractDateUtc;
                elevMaintenanceContract.MaintenanceContractStartDateUtc = model.MaintenanceContractStartDateUtc;
                elevMaintenanceContract.MaintenanceContractEndDateUtc = model.MaintenanceContractEndDateUtc;
                // The update is saved before any notification, so each helper runs after the new
                // approval state has been stored.
                await _elevMaintenanceContractService.UpdateElevMaintenanceContractAsync(elevMaintenanceContract);


                // Only a false-to-true change sends mail. For example, stored false and posted
                // true notify the owner and contracts groups, while saving again with true sends
                // nothing.
                if (!originalApprovedByCustomer && model.ApprovedByCustomer)
                {
                    await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
                    await SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
                }

                // The owner's first approval notifies the contract's customer; removing an
                // approval never sends anything.
                if (!originalApprovedByOwner && model.ApprovedByOwner)
                {
                    await SendNotifyCustomerThatOwnerSignMaintenanceContractAsync(elevMaintenanceContract);
                }


                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContract"), elevMaintenanceContract.Id), elevMaintenanceContract);

                // Localized titles are saved on every successful edit, whether or not any
                // notification was sent.
                await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elevmaintenancecontract.UpdatedSuccessfully"));
                // Save-continue reloads this contract's edit page; plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMaintenanceContract.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(model, elevMaintenanceContract, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/Edit.cshtml", model);
        }


        /// <summary>
        /// Customer-facing view of a contract, guarded by the sign-contract permission. It returns
        /// to the Referer page when the contract is missing.
        /// </summary>
        public virtual async Task<IActionResult> EditForCustomer(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id);
            if (elevMaintenanceContract == null)
                return Redirect(Request.Headers["Referer"].ToString());
            //prepare model
            var model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(null, elevMaintenanceContract);
            // The Referer address goes to the view so the form can post it back as ReturnUrl.
            ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/EditForCustomer.cshtml", model);
        }

        /// <summary>
        /// Lets the contract's own customer, or an admin, record the customer's approval. Of the
        /// contract fields, only ApprovedByCustomer is taken from the posted model.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditForCustomer(ElevMaintenanceContractModel model, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();
            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.Id);
            if (elevMaintenanceContract == null)
                return Redirect(Request.Headers["Referer"].ToString());

            if (ModelState.IsValid)
            {
                // Ownership is checked against the signed-in customer. Anyone other than the
                // contract's customer is denied unless IsAdminAsync confirms they are an admin.
                var currentCustomer = await _workContext.GetCurrentCustomerAsync();
                if (elevMaintenanceContract.CustomerId != currentCustomer.Id && !await _customerService.IsAdminAsync(currentCustomer))
                    return AccessDeniedView();

                // The old flag is read before it is overwritten so that a false-to-true change can
                // be detected after the save.
                var originalApprovedByCustomer = elevMaintenanceContract.ApprovedByCustomer;
                // Only this flag is assigned, so other posted contract fields do not reach the
                // stored entity.
                elevMaintenanceContract.ApprovedByCustomer = model.ApprovedByCustomer;
                await _elevMaintenanceContractService.UpdateElevMaintenanceContractAsync(elevMaintenanceContract);

                // The customer's first approval notifies both the owner group and the contracts
                // group, each with its own PDF export.
                if (!originalApprovedByCustomer && model.ApprovedByCustomer)
                {

                    await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);

                    await SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
                }

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContract"), elevMaintenanceContract.Id), elevMaintenanceContract);

                // Localized titles from the posted model are still saved, even though the
                // contract's other fields are left as they were.
                await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);


                // Returns to the address captured from the Referer header by the GET action.
                return Redirect(ReturnUrl);
            }

            //prepare model
            model = await _elevElevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(model, elevMaintenanceContract, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContract/EditForCustomer.cshtml", model);
        }

        //delete
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Deleting needs both the delete permission and membership in the admin or owner
            // group; lacking the second, the user gets an error notification on the list page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractDelete))
                return AccessDeniedView();

            var currentCustomer = await _workContext.GetCurrentCustomerAsync();
            // The group check runs before the contract lookup, so a user outside those groups gets
            // the same response whether or not the id exists.
            if (!await _customerService.IsAdminOrInOwnerGroupAsync(currentCustomer))
            {
                _notificationService.ErrorNotification("الحذف غير مسموح إلا للمدراء أو الملاك");
                return RedirectToAction("List");
            }

            //try to get a elevMaintenanceContract with the specified id
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id);
            if (elevMaintenanceContract == null)
                return RedirectToAction("List");

            // The delete and the activity log share one try block. A failure in either shows the
            // exception as a notification and opens the contract's edit page instead of the list.
            try
            {
                await _elevMaintenanceContractService.DeleteElevMaintenanceContractAsync(elevMaintenanceContract);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevMaintenanceContract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaintenanceContract"), elevMaintenanceContract.Id), elevMaintenanceContract);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elevmaintenancecontract.DeletedSuccessfully"));
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The contract's Id is still set on the in-memory entity, so the redirect below
                // can build the edit address even when the delete failed.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevMaintenanceContract.Id });
            }
        }

        #endregion
    }
}
