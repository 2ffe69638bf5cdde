/*
 * Admin MVC endpoints for maintenance contract values and their payment instalments (details):
 * listing, creating, editing and deleting both levels, and recording instalment payments. List and
 * grid endpoints hand search models to the model factory and return views or DataTables JSON. Save
 * endpoints map the posted model onto an entity, persist it through the value or detail service,
 * then update the picture SEO name, activity log and localized strings in that order. When an
 * instalment edit flips PaidOff from false to true, the owner role, the contracts role and the
 * contract's customer are each notified by message. Every action checks a permission first; the
 * instalment-payment actions check a different permission from the rest.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Stores;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Infrastructure;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Logging;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Orders;
using Nop.Services.Security;
using Nop.Services.Shipping;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IDateTimeHelper = Nop.Services.Helpers.IDateTimeHelper;
using Nop.Core.Domain.Customers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Controllers;
using Microsoft.AspNetCore.Http.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Admin-area controller; each action reaches its views by full plugin path rather than by
/// convention lookup.
/// </summary>
public class ElevMaintenanceContractValueController : BaseAdminController
{
    #region Fields

    /// <summary>
    /// Used only to find the maintenance contract that owns a value, so the paying customer can be
    /// thanked.
    /// </summary>
    private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IPictureService _pictureService;
    /// <summary>
    /// DefaultAdminLanguageId from these settings is the language passed for every notification
    /// this controller sends, including the one to the customer.
    /// </summary>
    private readonly LocalizationSettings _localizationSettings;
    private readonly ICustomerService _customerService;
    private readonly INopFileProvider _fileProvider;
    /// <summary>
    /// Sends the three payment notifications; each call receives the instalment, a language id and
    /// the recipient customer.
    /// </summary>
    private readonly SupportRequestsMessageService _supportRequestsMessageService;
    /// <summary>
    /// Joined with _customerRepository to find every customer holding a given role when sending
    /// group notifications.
    /// </summary>
    private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
    private readonly IRepository<Customer> _customerRepository;
    private readonly IElevStageService _elevStageService;
    private readonly IElevStageDetailService _elevStageDetailService;
    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    /// <summary>
    /// Builds every search, list and edit model; the controller only validates, persists and
    /// redirects around it.
    /// </summary>
    private readonly IElevMaintenanceContractValueModelFactory _elevMaintenanceContractValueModelFactory;
    private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
    private readonly IElevMaintenanceContractValueDetailService _elevMaintenanceContractValueDetailService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;

    #endregion

    #region Ctor

    /// <summary>
    /// All collaborators come from dependency injection and are stored once; the controller keeps
    /// no other state between requests.
    /// </summary>
    public ElevMaintenanceContractValueController(
        IElevMaintenanceContractService elevMaintenanceContractService,
        IDateTimeHelper dateTimeHelper,
        IPictureService pictureService,
        LocalizationSettings localizationSettings,
        ICustomerService customerService,
        INopFileProvider fileProvider,
        SupportRequestsMessageService supportRequestsMessageService,
        IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
        IRepository<Customer> customerRepository,
        IElevStageService elevStageService,
        IElevStageDetailService elevStageDetailService,
        ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IElevMaintenanceContractValueModelFactory elevMaintenanceContractValueModelFactory,
        IElevMaintenanceContractValueDetailService elevMaintenanceContractValueDetailService,
        IElevMaintenanceContractValueService elevMaintenanceContractValueService,
        IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _elevMaintenanceContractService = elevMaintenanceContractService;
        _dateTimeHelper = dateTimeHelper;
        _pictureService = pictureService;
        _localizationSettings = localizationSettings;
        _customerService = customerService;
        _fileProvider = fileProvider;
        _supportRequestsMessageService = supportRequestsMessageService;
        _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
        _customerRepository = customerRepository;
        _elevStageService = elevStageService;
        _elevStageDetailService = elevStageDetailService;
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevMaintenanceContractValueModelFactory = elevMaintenanceContractValueModelFactory;
        _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
        _elevMaintenanceContractValueDetailService = elevMaintenanceContractValueDetailService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Renames the instalment's picture file for SEO from the instalment's Name. It runs after
    /// every insert or update so a changed Name or a newly attached picture gets a matching file
    /// name.
    /// </summary>
    protected virtual async Task UpdatePictureSeoNamesAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        // When PictureId points to no stored picture the lookup yields null and the method does
        // nothing.
        var picture = await _pictureService.GetPictureByIdAsync(elevMaintenanceContractValueDetail.PictureId);
        if (picture != null)
            await _pictureService.SetSeoFilenameAsync(picture.Id, await _pictureService.GetPictureSeNameAsync(elevMaintenanceContractValueDetail.Name));
    }

    /// <summary>
    /// Sends one payment notification to each customer mapped to the owner role named in
    /// IxtetiaDefaults.
    /// </summary>
    protected virtual async Task NotifyOwnerGroupThatCustomerPayMaintenanceInstalmentAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);
        // Joins customers to their role mappings on customer id, keeps rows for the owner role id,
        // and materializes the list with ToList before any message is sent.
        var ownerCustomers = _customerRepository.Table.Join(_customerCustomerRoleMappingRepository.Table,
                    ownerCustomer => ownerCustomer.Id, ccrm => ccrm.CustomerId, (ownerCustomer, ccrm) => new { ownerCustomer, ccrm })
                .Where(joined => joined.ccrm.CustomerRoleId == ownerRole.Id).Select(joined => joined.ownerCustomer).ToList();
        // Messages go out one at a time, awaited in sequence, in the order the query returned the
        // customers.
        foreach (Customer ownerCustomer in ownerCustomers)
        {
            await _supportRequestsMessageService.SendNotifyOwnerGroupThatCustomerPayMaintenanceInstalment(elevMaintenanceContractValueDetail, _localizationSettings.DefaultAdminLanguageId, ownerCustomer);
        }
    }


    /// <summary>
    /// Same shape as the owner notification, but targets customers mapped to the contracts role and
    /// sends the contract-group message.
    /// </summary>
    protected virtual async Task NotifyContractGroupThatCustomerPayMaintenanceInstalmentAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.ContractsRoleName);
        var contractCustomers = _customerRepository.Table.Join(_customerCustomerRoleMappingRepository.Table,
                    contractCustomer => contractCustomer.Id, ccrm => ccrm.CustomerId, (contractCustomer, ccrm) => new { contractCustomer, ccrm })
                .Where(joined => joined.ccrm.CustomerRoleId == contractRole.Id).Select(joined => joined.contractCustomer).ToList();
        foreach (Customer contractCustomer in contractCustomers)
        {
            await _supportRequestsMessageService.SendNotifyContractGroupThatCustomerPayMaintenanceInstalment(elevMaintenanceContractValueDetail, _localizationSettings.DefaultAdminLanguageId, contractCustomer);
        }
    }
    /// <summary>
    /// Thanks the customer who owns the contract behind this instalment: it walks from detail to
    /// contract value to maintenance contract, then to that contract's customer.
    /// </summary>
    protected virtual async Task NotifyCustomerThanksForPayMaintenanceInstalmentAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        // The parent value is loaded by the detail's ElevMaintenanceContractValueId; its Id is
        // then used for the contract lookup.
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id);
        // A contract value with no maintenance contract returns before the lookup.
        if (elevMaintenanceContract == null)
            return;
        // The recipient is the CustomerId stored on the maintenance contract, not the admin making
        // the edit.
        var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);

        await _supportRequestsMessageService.SendNotifyCustomerThanksForPayMaintenanceInstalment(elevMaintenanceContractValueDetail, _localizationSettings.DefaultAdminLanguageId, customer);
    }

    /// <summary>
    /// Chooses where to send the browser after an instalment edit without leaving this site. A
    /// local URL such as "/Admin/Order/List" is used as is. An absolute http or https URL is
    /// accepted only when its host and port match the current request, and is then reduced to path,
    /// query and fragment. Anything else, including null, empty or another host, falls back to
    /// ListPayments.
    /// </summary>
    private IActionResult RedirectToReturnUrl(string returnUrl)
    {
        if (Url.IsLocalUrl(returnUrl))
            return Redirect(returnUrl);

        if (Uri.TryCreate(returnUrl, UriKind.Absolute, out var uri)
            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
            && string.Equals(uri.Authority, Request.Host.Value, StringComparison.OrdinalIgnoreCase))
            return Redirect(uri.PathAndQuery + uri.Fragment);

        // Fallback for every rejected or empty return address.
        return RedirectToAction("ListPayments");
    }

    /// <summary>
    /// Writes one localized Name per language entry in the posted model; only the Name property of
    /// a contract value is localized.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_contract_value elevMaintenanceContractValue, ElevMaintenanceContractValueModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContractValue,
                x => x.Name,
                localized.Name,
                localized.LanguageId);
        }
    }

    /// <summary>
    /// For an instalment both Name and PaymentCondition are localized, saved as two separate
    /// entries per language.
    /// </summary>
    protected virtual async Task UpdateLocalesAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, ElevMaintenanceContractValueDetailModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContractValueDetail,
                x => x.Name,
                localized.Name,
                localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContractValueDetail,
                x => x.PaymentCondition,
                localized.PaymentCondition,
                localized.LanguageId);
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Default route for the controller; it only forwards to List.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    /// <summary>
    /// Renders the contract value search page from a freshly prepared empty search model; rows
    /// arrive later through ElevMaintenanceContractValueList.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueSearchModelAsync(new ElevMaintenanceContractValueSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/List.cshtml", model);
    }

    /// <summary>
    /// DataTables source for the List page; on failed permission it answers with the access-denied
    /// JSON shape rather than a view so the grid can show it.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevMaintenanceContractValueList(ElevMaintenanceContractValueSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return await AccessDeniedDataTablesJson();

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// Renders the instalment payments search page; its grid posts to the ListPayments overload
    /// below.
    /// </summary>
    public virtual async Task<IActionResult> ListPayments()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailSearchModelAsync(new ElevMaintenanceContractValueDetailSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ListPayments.cshtml", model);
    }

    /// <summary>
    /// POST overload of ListPayments that returns the payment rows as JSON; MVC picks it over the
    /// GET version by the HttpPost attribute.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ListPayments(ElevMaintenanceContractValueDetailSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return await AccessDeniedDataTablesJson();

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailPaymentsListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// New-value form; the factory gets no entity and the flag false, so it fills defaults for a
    /// first display.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueModelAsync(new ElevMaintenanceContractValueModel(), null, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted by the
    /// "save-continue" button, and false otherwise.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevMaintenanceContractValueModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            // The entity is built only from the posted model; its Id is assigned by the insert.
            var elevMaintenanceContractValue = model.ToEntity<elev_maintenance_contract_value>();

            // Insert must come before the activity log and locales, since both need the Id the
            // insert sets.
            await _elevMaintenanceContractValueService.InsertElevMaintenanceContractValueAsync(elevMaintenanceContractValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevMaintenanceContractValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaintenanceContractValue"), elevMaintenanceContractValue.Id), elevMaintenanceContractValue);

            // Localized names are saved after the entity exists, because each localized entry is
            // keyed by the entity.
            await UpdateAttributeLocalesAsync(elevMaintenanceContractValue, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContractValueCreatedSuccessfully"));

            // "save-continue" lands on Edit for the new Id; plain save goes back to List.
            return continueEditing ? RedirectToAction("Edit", new { id = elevMaintenanceContractValue.Id }) : RedirectToAction("List");
        }

        // On invalid input the posted model is prepared again with the flag set to true, unlike
        // the first display, and the form is shown again.
        model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueModelAsync(model, null, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/Create.cshtml", model);
    }

    /// <summary>
    /// Loads an existing value for editing; the showtour argument is accepted but not read here. A
    /// missing id sends the user back to List.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(id);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueModelAsync(null, elevMaintenanceContractValue, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired limits this action to submissions from the "save" or "save-continue"
    /// buttons; other buttons on the same form must be handled by other actions.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevMaintenanceContractValueModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        // The entity is loaded by the posted Id before validation, so an unknown Id redirects to
        // List even when the form is otherwise invalid.
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.Id);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Maps the posted fields onto the loaded entity, keeping the same tracked instance for
            // the update.
            elevMaintenanceContractValue = model.ToEntity(elevMaintenanceContractValue);

            await _elevMaintenanceContractValueService.UpdateElevMaintenanceContractValueAsync(elevMaintenanceContractValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContractValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContractValue"), elevMaintenanceContractValue.Id), elevMaintenanceContractValue);

            await UpdateAttributeLocalesAsync(elevMaintenanceContractValue, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContractValueUpdatedSuccessfully"));

            return continueEditing ? RedirectToAction("Edit", new { id = elevMaintenanceContractValue.Id }) : RedirectToAction("List");
        }

        // Re-prepares with both the posted model and the stored entity and the flag true, so the
        // view can show the user's input next to stored data.
        model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueModelAsync(model, elevMaintenanceContractValue, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/Edit.cshtml", model);
    }

    /// <summary>
    /// Deletes a value by id; an unknown id redirects to List without error.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(id);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        // Delete and its follow-up steps share one try block; if any of them throws, the user is
        // sent back to Edit with an error notification.
        try
        {
            await _elevMaintenanceContractValueService.DeleteElevMaintenanceContractValueAsync(elevMaintenanceContractValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMaintenanceContractValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaintenanceContractValue"), elevMaintenanceContractValue.Id), elevMaintenanceContractValue);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContractValueDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            // The exception itself is handed to the notification service, which shows it to the
            // admin.
            await _notificationService.ErrorNotificationAsync(exc);
            // The in-memory entity still holds its Id after a failed delete, so the Edit link is
            // built from it.
            return RedirectToAction("Edit", new { id = elevMaintenanceContractValue.Id });
        }
    }

    /// <summary>
    /// DataTables source for the instalments grid of one contract value; the search model carries
    /// the parent id.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevMaintenanceContractValueDetails(ElevMaintenanceContractValueDetailSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return await AccessDeniedDataTablesJson();

        // Unlike the page actions, an unknown parent id throws ArgumentException here instead of
        // redirecting.
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(searchModel.ElevMaintenanceContractValueId)
            ?? throw new ArgumentException("No elevMaintenanceContractValue found with the specified id");

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailListModelAsync(searchModel, elevMaintenanceContractValue);

        return Json(model);
    }

    /// <summary>
    /// Opens the popup for adding an instalment to the given contract value; the factory gets an
    /// empty model, the parent and no detail.
    /// </summary>
    public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailCreatePopup(int elevMaintenanceContractValueId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        // Arguments are (model, parent value, existing detail, flag); here there is no existing
        // detail and this is a first display.
        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(new ElevMaintenanceContractValueDetailModel(), elevMaintenanceContractValue, null, false);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup.cshtml", model);
    }

    /// <summary>
    /// Saves a new instalment from the popup. Payment is derived from the parent's TotalWithTax and
    /// DueDate is normalized before the insert.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailCreatePopup(ElevMaintenanceContractValueDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // The new detail's parent link comes from the posted ElevMaintenanceContractValueId,
            // the same id checked above.
            var elevMaintenanceContractValueDetail = model.ToEntity<elev_maintenance_contract_value_detail>();
            // The parent is loaded again by the detail's own parent id to read TotalWithTax for
            // the payment amount.
            var parentElevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
            // Payment is TotalWithTax multiplied by PaymentPercentage exactly as posted. With a
            // total of 10000, 0.25 gives 2500; a posted 25 would give 250000. When TotalWithTax
            // has no value, Payment keeps whatever ToEntity mapped from the model.
            if (parentElevMaintenanceContractValue.TotalWithTax.HasValue)
                elevMaintenanceContractValueDetail.Payment = parentElevMaintenanceContractValue.TotalWithTax.Value * model.PaymentPercentage;
            // The posted due date is treated as local time, converted to UTC and cut to its date
            // part. Midnight local in a zone three hours ahead of UTC becomes 21:00 the previous
            // day in UTC, so the stored date is that previous day.
            elevMaintenanceContractValueDetail.DueDate = _dateTimeHelper.ConvertToUtcTime(model.DueDate, DateTimeKind.Local).Date;
            // The insert assigns the Id that the picture rename, activity log and locales below
            // rely on.
            await _elevMaintenanceContractValueDetailService.InsertElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

            await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevMaintenanceContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaintenanceContractValueDetail"), elevMaintenanceContractValueDetail.Id), elevMaintenanceContractValueDetail);

            await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

            // RefreshPage is set in ViewBag only after a successful save; the invalid path below
            // leaves it unset.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup.cshtml", model);
        }

        // On invalid input the same popup view is returned with the posted values and the flag set
        // to true.
        model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, null, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup.cshtml", model);
    }

    /// <summary>
    /// Opens the popup for editing an instalment; either a missing detail or a missing parent sends
    /// the user to List.
    /// </summary>
    public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailEditPopup(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(id);
        if (elevMaintenanceContractValueDetail == null)
            return RedirectToAction("List");

        // The parent is required here because the factory takes it along with the detail.
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(null, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup.cshtml", model);
    }

    /// <summary>
    /// Saves an edited instalment from the popup, with the same payment and due date derivation as
    /// the create popup.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailEditPopup(ElevMaintenanceContractValueDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(model.Id);
        if (elevMaintenanceContractValueDetail == null)
            return RedirectToAction("List");
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Posted fields overwrite the stored detail, including its parent id, before the
            // parent is read again.
            elevMaintenanceContractValueDetail = model.ToEntity(elevMaintenanceContractValueDetail);
            var parentElevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
            // Payment is recomputed on every save of this popup, so a changed PaymentPercentage or
            // a changed parent total is applied here. Example: total 8000 and percentage 0.5 give
            // 4000.
            if (parentElevMaintenanceContractValue.TotalWithTax.HasValue)
                elevMaintenanceContractValueDetail.Payment = parentElevMaintenanceContractValue.TotalWithTax.Value * model.PaymentPercentage;
            // Same local-to-UTC date normalization as on create, applied to every save.
            elevMaintenanceContractValueDetail.DueDate = _dateTimeHelper.ConvertToUtcTime(model.DueDate, DateTimeKind.Local).Date;
            await _elevMaintenanceContractValueDetailService.UpdateElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

            await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContractValueDetail"), elevMaintenanceContractValueDetail.Id), elevMaintenanceContractValueDetail);

            await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup.cshtml", model);
        }

        model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup.cshtml", model);
    }

    /// <summary>
    /// Opens the payment-recording form for one instalment under the instalment-receipt permission;
    /// failures go back to ListPayments rather than List.
    /// </summary>
    public virtual async Task<IActionResult> EditInstalment(int id)
    {
        // This action and the other EditInstalment ones use
        // ManageSignContractQuoteInstalmentsReceiptReport instead of the contract-value
        // permission.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
            return AccessDeniedView();

        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(id);
        if (elevMaintenanceContractValueDetail == null)
            return RedirectToAction("ListPayments");

        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("ListPayments");

        // Same model preparation as the edit popup, shown through the EditInstalment view.
        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(null, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, false);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/EditInstalment.cshtml", model);
    }

    /// <summary>
    /// Records a payment on an instalment. Unlike the edit popup, Payment and DueDate are not
    /// recalculated here; whatever ToEntity maps from the model stands.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> EditInstalment(ElevMaintenanceContractValueDetailModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
            return AccessDeniedView();

        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(model.Id);
        if (elevMaintenanceContractValueDetail == null)
            return RedirectToAction("ListPayments");
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToAction("ListPayments");



        if (ModelState.IsValid)
        {
            // The stored PictureId is kept before mapping so a replaced or removed picture can be
            // deleted after the save.
            int prevPictureId = elevMaintenanceContractValueDetail.PictureId;
            // Captured before ToEntity overwrites PaidOff; the notification check below compares
            // against it.
            var originalPaidOff = elevMaintenanceContractValueDetail.PaidOff;

            // Maps the posted fields onto the stored detail, including the new PaidOff and
            // PictureId.
            elevMaintenanceContractValueDetail = model.ToEntity(elevMaintenanceContractValueDetail);
            // PayOffDate is set to today's UTC date on every valid save, whether or not PaidOff
            // changed.
            elevMaintenanceContractValueDetail.PayOffDate = DateTime.UtcNow.Date;
            await _elevMaintenanceContractValueDetailService.UpdateElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

            // delete an old picture (if deleted or updated)
            if (prevPictureId > 0 && prevPictureId != elevMaintenanceContractValueDetail.PictureId)
            {
                // Runs only when an old picture existed and the new PictureId differs, which
                // covers both a replacement and a removal where PictureId becomes 0; the entity is
                // saved before the old picture is deleted.
                var prevPicture = await _pictureService.GetPictureByIdAsync(prevPictureId);
                if (prevPicture != null)
                    await _pictureService.DeletePictureAsync(prevPicture);
            }
            // The current picture, if any, is renamed from the detail's Name after the old one is
            // handled.
            await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

            // Notifications go out only when the instalment moves from unpaid to paid. The
            // "before" state is the PaidOff value stored before this save. Saving an instalment
            // that was already paid, or clearing the flag, sends nothing.
            if (!originalPaidOff && model.PaidOff)
            {
                // Notifications go in a fixed order, owners, then the contracts group, then the
                // customer, each awaited before the next.
                await NotifyOwnerGroupThatCustomerPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);
                await NotifyContractGroupThatCustomerPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);
                await NotifyCustomerThanksForPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);
            }


            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContractValueDetail"), elevMaintenanceContractValueDetail.Id), elevMaintenanceContractValueDetail);

            // Locales are saved last, after the notifications, so any PaymentCondition a
            // notification reads comes from the mapped entity rather than the localized table.
            await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

            // Marks the popup result as saved, as in the other popup actions.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/EditInstalment.cshtml", model);
        }

        // Invalid input re-displays the instalment form with posted values and the stored detail.
        model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/EditInstalment.cshtml", model);
    }

    /// <summary>
    /// Full-page version of the payment form. The browser's Referer header is kept as the place to
    /// return to after saving.
    /// </summary>
    public virtual async Task<IActionResult> EditInstalmentNoPopup(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
            return AccessDeniedView();

        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(id);
        // With no Referer the header string is empty, so RedirectToReturnUrl falls back to
        // ListPayments.
        if (elevMaintenanceContractValueDetail == null)
            return RedirectToReturnUrl(Request.Headers["Referer"].ToString());

        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToReturnUrl(Request.Headers["Referer"].ToString());

        // Model preparation matches EditInstalment; only the view and the return handling differ.
        var model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(null, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, false);
        // ReturnUrl goes to the view in ViewBag, and the POST action receives it back as its
        // ReturnUrl parameter.
        ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/EditInstalmentNoPopup.cshtml", model);
    }

    /// <summary>
    /// Full-page save of an instalment payment. On success it redirects back to the posted
    /// ReturnUrl through RedirectToReturnUrl instead of re-rendering a view.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> EditInstalmentNoPopup(ElevMaintenanceContractValueDetailModel model, string ReturnUrl)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
            return AccessDeniedView();

        // Every early exit also goes through RedirectToReturnUrl, so a missing record returns the
        // user to where they came from.
        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(model.Id);
        if (elevMaintenanceContractValueDetail == null)
            return RedirectToReturnUrl(ReturnUrl);
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
        if (elevMaintenanceContractValue == null)
            return RedirectToReturnUrl(ReturnUrl);

        if (ModelState.IsValid)
        {
            // The old picture id is needed to delete a replaced picture after the update.
            int prevPictureId = elevMaintenanceContractValueDetail.PictureId;
            // The stored PaidOff flag is captured into a local before ToEntity overwrites it, so
            // the unpaid-to-paid check below compares against the state before this save.
            var originalPaidOff = elevMaintenanceContractValueDetail.PaidOff;

            // Posted fields replace the stored ones on the same entity instance.
            elevMaintenanceContractValueDetail = model.ToEntity(elevMaintenanceContractValueDetail);
            // As in EditInstalment, PayOffDate is reset to the current UTC date on each valid
            // save.
            elevMaintenanceContractValueDetail.PayOffDate = DateTime.UtcNow.Date;
            await _elevMaintenanceContractValueDetailService.UpdateElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

            // delete an old picture (if deleted or updated)
            if (prevPictureId > 0 && prevPictureId != elevMaintenanceContractValueDetail.PictureId)
            {
                // The old picture is deleted only when a stored picture existed and the id
                // changed; a missing stored picture is skipped.
                var prevPicture = await _pictureService.GetPictureByIdAsync(prevPictureId);
                if (prevPicture != null)
                    await _pictureService.DeletePictureAsync(prevPicture);
            }
            await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

            // IF BECOME PAID, SEND EMAIL.
            if (!originalPaidOff && model.PaidOff)
            {
                // On the unpaid-to-paid transition the in-memory PayOffDate becomes the full
                // current UTC time, time of day included, just before the notifications read the
                // detail.
                elevMaintenanceContractValueDetail.PayOffDate = DateTime.UtcNow;
                await NotifyOwnerGroupThatCustomerPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);
                await NotifyContractGroupThatCustomerPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);
                await NotifyCustomerThanksForPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);
            }

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevMaintenanceContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceContractValueDetail"), elevMaintenanceContractValueDetail.Id), elevMaintenanceContractValueDetail);

            await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

            // Success leaves the page through the same checked return-address logic used for
            // failures.
            return RedirectToReturnUrl(ReturnUrl);
        }

        // Invalid input shows the full-page form again with the posted values.
        model = await _elevMaintenanceContractValueModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceContractValue/EditInstalmentNoPopup.cshtml", model);
    }

    /// <summary>
    /// Grid delete for one instalment; it answers with an empty JSON result that the grid can
    /// accept.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractPayInstallment))
            return AccessDeniedView();

        // An unknown id throws instead of redirecting, since the caller is an AJAX grid rather
        // than a page.
        var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailByIdAsync(id)
            ?? throw new ArgumentException("No elevMaintenanceContractValueDetail found with the specified id");

        await _elevMaintenanceContractValueDetailService.DeleteElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevMaintenanceContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaintenanceContractValueDetail"), elevMaintenanceContractValueDetail.Id), elevMaintenanceContractValueDetail);

        // NullJsonResult returns an empty JSON payload that signals success to the grid.
        return new NullJsonResult();
    }

    /// <summary>
    /// Returns JSON id/name pairs for a dropdown of a contract value's instalments, where the name
    /// is each instalment's PaymentCondition. The two optional flags choose a placeholder entry
    /// with id 0.
    /// </summary>
    public virtual async Task<IActionResult> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueId(string elevMaintenanceContractValueId, bool? addSelectStateItem, bool? addAsterisk)
    {
        // A null or empty id throws ArgumentNullException; a non-numeric string throws
        // FormatException from Convert.ToInt32 on the next line.
        if (String.IsNullOrEmpty(elevMaintenanceContractValueId))
            throw new ArgumentNullException(nameof(elevMaintenanceContractValueId));

        // An id that matches no contract value yields null here, which later leads to an empty
        // list plus one placeholder.
        var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(Convert.ToInt32(elevMaintenanceContractValueId));

        // Instalments are loaded only when the parent exists; otherwise an empty list keeps the
        // code below uniform.
        var elevMaintenanceContractValueDetails = elevMaintenanceContractValue != null ? (await _elevMaintenanceContractValueDetailService.GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id)).ToList() :
            new List<elev_maintenance_contract_value_detail>();

        // The projection uses the anonymous shape { int id, string name }; the placeholders
        // inserted below have the same shape, so they fit the same list.
        var result = (from s in elevMaintenanceContractValueDetails
                      select new { id = s.Id, name = s.PaymentCondition }).ToList();

        // addAsterisk true wins over every other case: "*" with id 0 is placed first, whatever the
        // parent or the item count.
        if (addAsterisk.HasValue && addAsterisk.Value)
        {
            //asterisk
            result.Insert(0, new { id = 0, name = "*" });
        }
        else
        {
            // Unknown parent: the list is empty, so exactly one placeholder is returned, either
            // "select" or "other" depending on addSelectStateItem.
            if (elevMaintenanceContractValue == null)
            {
                if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                {
                    //please select
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                }
                else
                {
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                }
            }
            else
            {
                // Known parent with no instalments gets a single "other" entry even when
                // addSelectStateItem is set.
                if (!result.Any())
                {
                    result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                }
                else
                {
                    // Known parent with instalments: a "select" entry is added in front only on
                    // request. Example: two instalments with addSelectStateItem true give three
                    // entries, the first with id 0.
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                    {
                        //please select
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                    }
                }
            }
        }

        // The list is serialized with lower-case id and name properties, as projected above.
        return Json(result);
    }
    #endregion
}
