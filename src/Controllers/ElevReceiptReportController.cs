/*
 * Serves the admin pages for receipt reports and their pledges: listing, creating, editing,
 * deleting and printing reports, plus popup, grid and dropdown actions for the pledges attached to
 * a report. Most actions first check a permission, then load entities through the report and
 * pledge services, map between posted models and entities, and pass view models to the model
 * factory. Saving a report copies the customer id from the chosen contract and writes localized
 * title, pledge title, header and footer values. When an edit turns on the customer's or the
 * owner's approval for the first time, a PDF of the report is exported to disk and emailed to
 * owner and maintenance role members, or to the report's customer. A separate customer-facing edit
 * lets the report's own customer or an admin set the customer approval flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ElevReports;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Vendors;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Admin controller whose actions return views from the plugin's Views/Admin/ElevReceiptReport
/// folder by full path, or JSON for grid, delete and dropdown requests.
/// </summary>
public class ElevReceiptReportController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Its DefaultAdminLanguageId is the language passed with every notification email sent from
    /// this controller.
    /// </summary>
    private readonly LocalizationSettings _localizationSettings;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;

    /// <summary>
    /// The model factory builds every view, grid and popup model; the two services load, insert,
    /// update and delete reports and pledges.
    /// </summary>
    private readonly IElevReceiptReportModelFactory _elevReceiptReportModelFactory;
    private readonly IElevReceiptReportService _elevReceiptReportService;
    private readonly IElevReceiptReportPledgeService _elevReceiptReportPledgeService;

    private readonly IGenericAttributeService _genericAttributeService;
    /// <summary>
    /// Supplies the signed-in customer for the ownership check in the customer-facing edit.
    /// </summary>
    private readonly IWorkContext _workContext;

    /// <summary>
    /// Resolves the folder on disk where report PDFs are written before they are mailed.
    /// </summary>
    private readonly INopFileProvider _fileProvider;
    /// <summary>
    /// Sends the notification emails, receiving the exported PDF's path and file name along with
    /// the report and recipient.
    /// </summary>
    private readonly SupportRequestsMessageService _supportRequestsMessageService;
    /// <summary>
    /// These two repositories are queried directly to find every customer holding a given role, by
    /// joining customers to their role mappings.
    /// </summary>
    private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
    private readonly IRepository<Customer> _customerRepository;
    private readonly ICustomerService _customerService;
    private readonly IElevContractService _elevContractService;
    #endregion

    #region Ctor

    /// <summary>
    /// Receives all dependencies from the container and only stores them; no work is done here.
    /// </summary>
    public ElevReceiptReportController(IElevContractService elevContractService, LocalizationSettings localizationSettings, ICustomerService customerService, INopFileProvider fileProvider, SupportRequestsMessageService supportRequestsMessageService, IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository, IRepository<Customer> customerRepository, ICustomerActivityService customerActivityService, ILocalizationService localizationService, ILocalizedEntityService localizedEntityService, INotificationService notificationService, IPermissionService permissionService, ISettingService settingService, IElevReceiptReportModelFactory elevReceiptReportModelFactory, IElevReceiptReportPledgeService elevReceiptReportPledgeService, IElevReceiptReportService elevReceiptReportService, IGenericAttributeService genericAttributeService, IWorkContext workContext)
    {
        _elevContractService = elevContractService;
        _localizationSettings = localizationSettings;
        _customerService = customerService;
        _fileProvider = fileProvider;
        _supportRequestsMessageService = supportRequestsMessageService;
        _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
        _customerRepository = customerRepository;
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevReceiptReportModelFactory = elevReceiptReportModelFactory;
        _elevReceiptReportService = elevReceiptReportService;
        _elevReceiptReportPledgeService = elevReceiptReportPledgeService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Exports the report to a PDF and sends one email per customer in the owner role, all sharing
    /// the same file. The file name is "receiptReport", the report id, an underscore and six random
    /// digits, so a report with Id 42 gives receiptReport42_ followed by six digits and .pdf; the
    /// random suffix keeps repeated exports of the same report from landing on one path.
    /// </summary>
    protected virtual async Task NotifyOwnerGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport)
    {
        var fileName = $"receiptReport{elevReceiptReport.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
        var filePath = _fileProvider.Combine(_fileProvider.MapPath(@"~/wwwroot/files/exportimport"), fileName);
        // The PDF is written before any email is sent, so every recipient below is given an
        // existing file.
        new ReceiptReportRep(elevReceiptReport.Id).ExportToPdf(filePath);
        var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);
        // The role is found by its system name, then customers are joined to role mappings on
        // customer id and filtered to that role's id; if nobody holds the role, the loop sends
        // nothing.
        var customers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, ownerCustomer => ownerCustomer.Id, ccrm => ccrm.CustomerId,
                        (ownerCustomer, ccrm) => new { ownerCustomer, ccrm })
                    .Where(joined => joined.ccrm.CustomerRoleId == ownerRole.Id)
                    .Select(joined => joined.ownerCustomer)
                    .ToList();
        foreach (var ownerCustomer in customers)
        {
            await _supportRequestsMessageService.SendNotifyOwnerGroupThatCustomerSignReceiptReport(elevReceiptReport, _localizationSettings.DefaultAdminLanguageId, ownerCustomer, filePath, fileName);
        }
    }

    /// <summary>
    /// Same flow as the owner notification but for the maintenance role: a fresh PDF with its own
    /// random suffix is exported, so when both notifications run for one approval, two separate
    /// files are written.
    /// </summary>
    protected virtual async Task NotifyMaintenanceGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport)
    {
        var fileName = $"receiptReport{elevReceiptReport.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
        var filePath = _fileProvider.Combine(_fileProvider.MapPath(@"~/wwwroot/files/exportimport"), fileName);
        new ReceiptReportRep(elevReceiptReport.Id).ExportToPdf(filePath);
        var maintenanceRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.MaintenanceRoleName);
        var customers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, receiptReportCustomer => receiptReportCustomer.Id, ccrm => ccrm.CustomerId,
                        (receiptReportCustomer, ccrm) => new { receiptReportCustomer, ccrm })
                    .Where(joined => joined.ccrm.CustomerRoleId == maintenanceRole.Id)
                    .Select(joined => joined.receiptReportCustomer)
                    .ToList();
        // The loop variable is named ownerCustomer, but here it holds each maintenance role
        // member.
        foreach (var ownerCustomer in customers)
        {
            await _supportRequestsMessageService.SendNotifyMaintenanceGroupThatCustomerSignReceiptReport(elevReceiptReport, _localizationSettings.DefaultAdminLanguageId, ownerCustomer, filePath, fileName);
        }
    }

    /// <summary>
    /// Exports a PDF and emails the single customer whose id is stored on the report, instead of a
    /// role group.
    /// </summary>
    protected virtual async Task NotifyCustomerThatOwnerSignReceiptReport(elev_receipt_report elevReceiptReport)
    {
        var fileName = $"receiptReport{elevReceiptReport.Id}_{CommonHelper.GenerateRandomDigitCode(6)}.pdf";
        var filePath = _fileProvider.Combine(_fileProvider.MapPath(@"~/wwwroot/files/exportimport"), fileName);
        new ReceiptReportRep(elevReceiptReport.Id).ExportToPdf(filePath);
        var customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.CustomerId);
        await _supportRequestsMessageService.SendNotifyCustomerThatOwnerSignReceiptReport(elevReceiptReport, _localizationSettings.DefaultAdminLanguageId, customer, filePath, fileName);
    }

    /// <summary>
    /// Saves four localized properties (Title, PledgeTitle, Header, Footer) for each language entry
    /// in the posted model; an empty Locales collection saves nothing. Callers run it after the
    /// report is inserted or updated, so the entity already carries its Id.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_receipt_report elevReceiptReport, ElevReceiptReportModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevReceiptReport,
                                                               x => x.Title,
                                                               localized.Title,
                                                               localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevReceiptReport,
                                                               x => x.PledgeTitle,
                                                               localized.PledgeTitle,
                                                               localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevReceiptReport,
                                                               x => x.Header,
                                                               localized.Header,
                                                               localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevReceiptReport,
                                                               x => x.Footer,
                                                               localized.Footer,
                                                               localized.LanguageId);
        }
    }

    /// <summary>
    /// Decides whether a redirect target stays on this site, used for both the Referer header and
    /// the posted return URL.
    /// </summary>
    private bool IsLocalReturnUrl(string url)
    {
        // Null or empty input is rejected outright, so callers fall back to their default
        // redirect.
        if (string.IsNullOrEmpty(url))
            return false;

        // Relative local paths are accepted here without any host comparison.
        if (Url.IsLocalUrl(url))
            return true;

        // Otherwise the text must parse as an absolute http or https URI whose authority (host,
        // plus port when not the scheme default) equals the request's Host value ignoring case; an
        // https URL with this site's host and port passes, while another host or a non-http scheme
        // returns false.
        return Uri.TryCreate(url, UriKind.Absolute, out var uri)
            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
            && string.Equals(uri.Authority, Request.Host.Value, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Pledge counterpart of the report locale helper: saves the localized Pledge text for each
    /// language entry in the posted model.
    /// </summary>
    protected virtual async Task UpdateLocalesAsync(elev_receipt_report_pledge elevReceiptReportPledge, ElevReceiptReportPledgeModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevReceiptReportPledge,
                                                               x => x.Pledge,
                                                               localized.Pledge,
                                                               localized.LanguageId);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Default route for the controller; it redirects to List, which performs the permission check
    /// itself.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    /// <summary>
    /// Renders the search page only; the grid rows are fetched separately through
    /// ElevReceiptReportList.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractListRecipeReport))
            return AccessDeniedView();

        var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportSearchModelAsync(new ElevReceiptReportSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/List.cshtml", model);
    }

    /// <summary>
    /// Grid data endpoint: a denied permission returns the DataTables-style denied JSON rather than
    /// a view, matching what the grid request expects.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevReceiptReportList(ElevReceiptReportSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractListRecipeReport))
            return await AccessDeniedDataTablesJson();

        var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// Shows a blank create form; the factory receives a new model and no entity.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(new ElevReceiptReportModel(), null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with the
    /// save-continue button, which decides at the end whether to open Edit or return to List.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevReceiptReportModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            var elevReceiptReport = model.ToEntity<elev_receipt_report>();

            //fill the CustomerId from contract record
            var elevContract = await _elevContractService.GetElevContractByIdAsync(model.ContractId);
            // The report's customer is taken from the selected contract, not from the posted form,
            // so report and contract point at the same customer.
            elevReceiptReport.CustomerId = (int)elevContract?.CustomerId;

            // Insert comes before the activity log and locale saves because both use the Id the
            // new report receives here.
            await _elevReceiptReportService.InsertElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport.Id), elevReceiptReport);

            await UpdateAttributeLocalesAsync(elevReceiptReport, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptReportCreatedSuccessfully"));

            return continueEditing ? RedirectToAction("Edit", new { id = elevReceiptReport.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/Create.cshtml", model);
    }

    /// <summary>
    /// Passes only the report id as the view model; the Report view gets nothing else from this
    /// action.
    /// </summary>
    public virtual async Task<IActionResult> PrintReceiptReport(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPrintRecipeReport))
            return AccessDeniedView();

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/Report.cshtml", id);
    }

    /// <summary>
    /// An unknown id redirects to the list instead of showing an error. The showtour parameter is
    /// accepted but not read.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractEditRecipeReport))
            return AccessDeniedView();

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        //prepare model
        var elevReceiptReportModel = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(null, elevReceiptReport);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/Edit.cshtml", elevReceiptReportModel);
    }

    /// <summary>
    /// FormValueRequired restricts this action to posts carrying a save or save-continue form
    /// value, so other submit buttons on the same form are not routed here.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevReceiptReportModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractEditRecipeReport))
            return AccessDeniedView();

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.Id);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // The stored approval flags are copied before mapping because ToEntity overwrites the
            // entity with the posted values; without these copies the first-time checks below
            // would compare the new flags with themselves and never see a change.
            var originalApprovedByCustomer = elevReceiptReport.ApprovedByCustomer;
            var originalApprovedByOwner = elevReceiptReport.ApprovedByOwner;
            elevReceiptReport = model.ToEntity(elevReceiptReport);

            //fill the CustomerId from contract record
            var elevContract = await _elevContractService.GetElevContractByIdAsync(model.ContractId);
            // As in Create, the customer is re-read from the contract on every save, so changing
            // the contract also moves the report to that contract's customer.
            elevReceiptReport.CustomerId = elevContract.CustomerId;

            await _elevReceiptReportService.UpdateElevReceiptReportAsync(elevReceiptReport);
            //Send Email when Customer Sign Off for the first time
            if (!originalApprovedByCustomer && model.ApprovedByCustomer)
            {
                // Emails go out only on a false-to-true change of the customer flag, after the
                // update is saved; clearing the flag in one save and setting it in a later one
                // would send them again.
                await NotifyOwnerGroupThatCustomerSignReceiptReport(elevReceiptReport);
                await NotifyMaintenanceGroupThatCustomerSignReceiptReport(elevReceiptReport);
            }

            // The owner flag follows the same rule: only its switch from false to true, measured
            // against the stored value, mails the report's customer.
            if (!originalApprovedByOwner && model.ApprovedByOwner)
            {
                await NotifyCustomerThatOwnerSignReceiptReport(elevReceiptReport);
            }

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevReceiptReport", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevReceiptReport"), elevReceiptReport.Id), elevReceiptReport);

            await UpdateAttributeLocalesAsync(elevReceiptReport, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptReportUpdatedSuccessfully"));

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevReceiptReport.Id });
        }

        //prepare model
        model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, elevReceiptReport, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/Edit.cshtml", model);
    }

    /// <summary>
    /// Customer-facing view of a report, guarded by a separate signing permission. The Referer
    /// header is kept in ViewBag.ReturnUrl so the form can post it back and the POST can return
    /// there.
    /// </summary>
    public virtual async Task<IActionResult> EditForCustomer(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
            return AccessDeniedView();

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
        if (elevReceiptReport == null)
        {
            // A missing report sends the user back to the referring page only when
            // IsLocalReturnUrl accepts it; otherwise to List.
            var referer = Request.Headers["Referer"].ToString();
            return IsLocalReturnUrl(referer) ? Redirect(referer) : RedirectToAction("List");
        }

        //prepare model
        var elevReceiptReportModel = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(null, elevReceiptReport);
        ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/EditForCustomer.cshtml", elevReceiptReportModel);
    }

    /// <summary>
    /// ReturnUrl is bound by name from the request and is checked before it is followed.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> EditForCustomer(ElevReceiptReportModel model, IFormCollection form, string ReturnUrl)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
            return AccessDeniedView();

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.Id);
        if (elevReceiptReport == null)
        {
            var referer = Request.Headers["Referer"].ToString();
            return IsLocalReturnUrl(referer) ? Redirect(referer) : RedirectToAction("List");
        }

        if (ModelState.IsValid)
        {
            var currentCustomer = await _workContext.GetCurrentCustomerAsync();
            // Only the report's own customer or an administrator may sign; any other signed-in
            // customer gets the access denied view even when holding the permission.
            if (elevReceiptReport.CustomerId != currentCustomer.Id && !await _customerService.IsAdminAsync(currentCustomer))
                return AccessDeniedView();

            var originalApprovedByCustomer = elevReceiptReport.ApprovedByCustomer;
            // Only the customer approval flag is copied from the model onto the entity; other
            // posted report fields are not mapped here.
            elevReceiptReport.ApprovedByCustomer = model.ApprovedByCustomer;
            await _elevReceiptReportService.UpdateElevReceiptReportAsync(elevReceiptReport);
            //Send Email when Customer Sign Off for the first time
            if (!originalApprovedByCustomer && model.ApprovedByCustomer)
            {
                // Same first-time rule as in Edit: a false-to-true change of the customer flag
                // notifies both the owner and the maintenance groups.
                await NotifyOwnerGroupThatCustomerSignReceiptReport(elevReceiptReport);
                await NotifyMaintenanceGroupThatCustomerSignReceiptReport(elevReceiptReport);
            }

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevReceiptReport", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevReceiptReport"), elevReceiptReport.Id), elevReceiptReport);
            // Locales from the posted model are saved for this report, as in Edit.
            await UpdateAttributeLocalesAsync(elevReceiptReport, model);
            // The posted return URL is followed only when it points at this site; otherwise the
            // customer edit page for the same report is shown again.
            if (IsLocalReturnUrl(ReturnUrl))
                return Redirect(ReturnUrl);

            return RedirectToAction("EditForCustomer", new { id = elevReceiptReport.Id });
        }
        //prepare model
        model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, elevReceiptReport, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/EditForCustomer.cshtml", model);
    }

    /// <summary>
    /// A failure inside the delete is caught: the exception is shown as an error notification and
    /// the user lands back on the report's edit page instead of the list.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractDeleteRecipeReport))
            return AccessDeniedView();

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        try
        {
            // The activity log entry below still uses the in-memory entity and its Id after the
            // row is deleted.
            await _elevReceiptReportService.DeleteElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevReceiptReport", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevReceiptReport"), elevReceiptReport.Id), elevReceiptReport);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptReportDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            await _notificationService.ErrorNotificationAsync(exc);

            // The entity was loaded before the try block, so its Id is still available for this
            // redirect.
            return RedirectToAction("Edit", new { id = elevReceiptReport.Id });
        }
    }

    /// <summary>
    /// Unlike the popup actions, a missing report here throws ArgumentException rather than
    /// redirecting.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevReceiptReportPledges(ElevReceiptReportPledgeSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return await AccessDeniedDataTablesJson();

        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(searchModel.ElevReceiptReportId)
            ?? throw new ArgumentException("No elevReceiptReport found with the specified id");

        //prepare model
        var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeListModelAsync(searchModel, elevReceiptReport);

        return Json(model);
    }

    /// <summary>
    /// Opens the pledge create popup for a given report; the factory gets a new model, the parent
    /// report and no pledge.
    /// </summary>
    public virtual async Task<IActionResult> ElevReceiptReportPledgeCreatePopup(int elevReceiptReportId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportId);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevReceiptReportModelFactory
            .PrepareElevReceiptReportPledgeModelAsync(new ElevReceiptReportPledgeModel(), elevReceiptReport, null);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/ElevReceiptReportPledgeCreatePopup.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevReceiptReportPledgeCreatePopup(ElevReceiptReportPledgeModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        // The parent report named by the posted ElevReceiptReportId must exist before anything is
        // saved; otherwise the user goes back to the list.
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.ElevReceiptReportId);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevReceiptReportPledge = model.ToEntity<elev_receipt_report_pledge>();

            // Insert runs before the activity log and locale saves, which both use the new
            // pledge's Id.
            await _elevReceiptReportPledgeService.InsertElevReceiptReportPledgeAsync(elevReceiptReportPledge);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReportPledge", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevReceiptReportPledge"), elevReceiptReportPledge.Id), elevReceiptReportPledge);

            await UpdateLocalesAsync(elevReceiptReportPledge, model);

            // After a valid save the popup view is returned again with RefreshPage set in ViewBag,
            // instead of a redirect.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/ElevReceiptReportPledgeCreatePopup.cshtml", model);
        }

        //prepare model
        model = await _elevReceiptReportModelFactory
            .PrepareElevReceiptReportPledgeModelAsync(model, elevReceiptReport, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/ElevReceiptReportPledgeCreatePopup.cshtml", model);
    }

    /// <summary>
    /// Loads the pledge first, then its parent report through the pledge's stored
    /// ElevReceiptReportId; if either is missing the user is redirected to the report list.
    /// </summary>
    public virtual async Task<IActionResult> ElevReceiptReportPledgeEditPopup(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        //try to get a elevReceiptReportPledge with the specified id
        var elevReceiptReportPledge = await _elevReceiptReportPledgeService.GetElevReceiptReportPledgeByIdAsync(id);
        if (elevReceiptReportPledge == null)
            return RedirectToAction("List");

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportPledge.ElevReceiptReportId);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevReceiptReportModelFactory
            .PrepareElevReceiptReportPledgeModelAsync(null, elevReceiptReport, elevReceiptReportPledge);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/ElevReceiptReportPledgeEditPopup.cshtml", model);
    }

    /// <summary>
    /// Re-reads the pledge and its parent by stored ids rather than posted ones, so the parent used
    /// for a redisplay after failed validation is the one the pledge belongs to.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevReceiptReportPledgeEditPopup(ElevReceiptReportPledgeModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        //try to get a elevReceiptReportPledge with the specified id
        var elevReceiptReportPledge = await _elevReceiptReportPledgeService.GetElevReceiptReportPledgeByIdAsync(model.Id);
        if (elevReceiptReportPledge == null)
            return RedirectToAction("List");

        //try to get a elevReceiptReport with the specified id
        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportPledge.ElevReceiptReportId);
        if (elevReceiptReport == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // ToEntity copies the posted values onto the loaded pledge instance, which is then
            // saved.
            elevReceiptReportPledge = model.ToEntity(elevReceiptReportPledge);
            await _elevReceiptReportPledgeService.UpdateElevReceiptReportPledgeAsync(elevReceiptReportPledge);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevReceiptReportPledge", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevReceiptReportPledge"), elevReceiptReportPledge.Id), elevReceiptReportPledge);

            await UpdateLocalesAsync(elevReceiptReportPledge, model);

            // As with create, a valid save re-renders the same popup with RefreshPage set rather
            // than redirecting.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/ElevReceiptReportPledgeEditPopup.cshtml", model);
        }

        //prepare model
        model = await _elevReceiptReportModelFactory
            .PrepareElevReceiptReportPledgeModelAsync(model, elevReceiptReport, elevReceiptReportPledge, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevReceiptReport/ElevReceiptReportPledgeEditPopup.cshtml", model);
    }

    /// <summary>
    /// Grid delete endpoint: returns an empty JSON result on success and throws ArgumentException
    /// when the id matches no pledge.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevReceiptReportPledgeDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractCreateRecipeReport))
            return AccessDeniedView();

        //try to get a elevReceiptReportPledge with the specified id
        var elevReceiptReportPledge = await _elevReceiptReportPledgeService.GetElevReceiptReportPledgeByIdAsync(id)
            ?? throw new ArgumentException("No elevReceiptReportPledge found with the specified id");

        await _elevReceiptReportPledgeService.DeleteElevReceiptReportPledgeAsync(elevReceiptReportPledge);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevReceiptReportPledge", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevReceiptReportPledge"), elevReceiptReportPledge.Id), elevReceiptReportPledge);

        return new NullJsonResult();
    }

    /// <summary>
    /// Feeds a dependent dropdown with JSON items of id and name, where name is the pledge text,
    /// for the given report id string. A null or empty id throws ArgumentNullException, and
    /// Convert.ToInt32 throws on non-numeric text; an id that matches no report gives an empty
    /// pledge list rather than an error.
    /// </summary>
    public virtual async Task<IActionResult> GetElevReceiptReportPledgesByElevReceiptReportId(string elevReceiptReportId,
        bool? addSelectStateItem, bool? addAsterisk)
    {
        if (string.IsNullOrEmpty(elevReceiptReportId))
            throw new ArgumentNullException(nameof(elevReceiptReportId));

        var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(Convert.ToInt32(elevReceiptReportId));
        var elevReceiptReportPledges = elevReceiptReport != null ?
            (await _elevReceiptReportPledgeService.GetElevReceiptReportPledgesByElevReceiptReportIdAsync(elevReceiptReport.Id)).ToList()
            : new List<elev_receipt_report_pledge>();

        var result = elevReceiptReportPledges.Select(s => new { id = s.Id, name = s.Pledge }).ToList();
        // With addAsterisk true, a "*" item with id 0 is put first and no other placeholder is
        // added; a report with two pledges then returns three items, "*" followed by both pledges.
        if (addAsterisk.HasValue && addAsterisk.Value)
        {
            //asterisk
            result.Insert(0, new { id = 0, name = "*" });
        }
        else
        {
            // Without the asterisk, a missing report yields one placeholder: the SelectState
            // resource when addSelectStateItem is true, else the Other resource. For a found
            // report with no pledges, Other is the only item; with pledges, SelectState is
            // prepended only when addSelectStateItem is true, so two pledges give three items or
            // two.
            if (elevReceiptReport == null)
            {
                //elevReceiptReport is not selected ("choose elevReceiptReport" item)
                if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                else
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
            }
            else
            {
                //some elevReceiptReports are not available for the selected elevReceiptReport
                if (!result.Any())
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                else if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
            }
        }

        // The anonymous objects serialize as id and name pairs, with every placeholder carrying id
        // 0.
        return Json(result);
    }

    #endregion
}
