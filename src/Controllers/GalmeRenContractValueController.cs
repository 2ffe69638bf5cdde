/*
 * Serves the admin pages and AJAX endpoints for contract values and the payment instalments
 * (detail rows) that belong to each. Most actions first check a permission: ManageContractPayments
 * for contract and detail create, edit and delete, and a separate receipt permission for the
 * instalment-payment actions. They then load entities through the services, build view models with
 * the model factory, and return a plugin view or JSON. Detail saves from the popups derive Payment
 * from the parent's TotalWithTax and the entered percentage and cut DueDate to a date. When an
 * instalment goes from unpaid to paid, the Notify helpers mail the owner, contracts and install
 * role members and the contract's customer.
 */
using Microsoft.AspNetCore.Mvc;

using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Media;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Admin controller; every dependency is injected through the constructor and kept in a
    /// read-only field.
    /// </summary>
    public class GalmeRenContractValueController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds every search, list and edit model returned by the actions below.
        /// </summary>
        private readonly IGalmeRenContractValueModelFactory _galmeRenContractValueModelFactory;
        /// <summary>
        /// Loads and saves the parent contract values; detail actions also use it to reach a
        /// detail's parent and its TotalWithTax.
        /// </summary>
        private readonly IGalmeRenContractValueService _galmeRenContractValueService;
        /// <summary>
        /// Loads and saves the instalment rows that hang off a contract value through
        /// GalmeRenContractValueId.
        /// </summary>
        private readonly IGalmeRenContractValueDetailService _galmeRenContractValueDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        /// <summary>
        /// Supplies the stage lists for the two stage dropdown endpoints.
        /// </summary>
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageDetailService _elevStageDetailService;

        private readonly INopFileProvider _fileProvider;
        /// <summary>
        /// Sends the payment mails; used only by the four Notify helpers.
        /// </summary>
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        /// <summary>
        /// Only DefaultAdminLanguageId is read, as the language of every notification mail.
        /// </summary>
        private readonly LocalizationSettings _localizationSettings;
        /// <summary>
        /// Joined with _customerRepository to find the customers that hold a given role.
        /// </summary>
        private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
        private readonly IRepository<Customer> _customerRepository;
        private readonly ICustomerService _customerService;

        /// <summary>
        /// Finds the contract, and so the customer, behind a contract value when the customer is
        /// thanked for a payment.
        /// </summary>
        private readonly IElevContractService _elevContractService;

        /// <summary>
        /// Used to delete replaced instalment pictures and to give pictures an SEO file name.
        /// </summary>
        private readonly IPictureService _pictureService;

        #endregion

        #region Ctor
        /// <summary>
        /// The constructor only stores the injected services; no work is done here.
        /// </summary>
        public GalmeRenContractValueController(IPictureService pictureService, IElevContractService elevContractService, LocalizationSettings localizationSettings, ICustomerService customerService, INopFileProvider fileProvider, SupportRequestsMessageService supportRequestsMessageService,
            IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
            IRepository<Customer> customerRepository, IElevStageService elevStageService, IElevStageDetailService elevStageDetailService, ICustomerActivityService customerActivityService,
            ILocalizationService localizationService, ILocalizedEntityService localizedEntityService, INotificationService notificationService, IPermissionService permissionService,
            ISettingService settingService, IGalmeRenContractValueModelFactory galmeRenContractValueModelFactory,
            IGalmeRenContractValueDetailService galmeRenContractValueDetailService,
            IGalmeRenContractValueService galmeRenContractValueService, IGenericAttributeService genericAttributeService, IWorkContext workContext)
        {
            _pictureService = pictureService;
            _elevContractService = elevContractService;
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
            _galmeRenContractValueModelFactory = galmeRenContractValueModelFactory;
            _galmeRenContractValueService = galmeRenContractValueService;
            _galmeRenContractValueDetailService = galmeRenContractValueDetailService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Renames the detail's picture after the detail's Name: the Name is converted to an SEO
        /// name and set as the picture's file name. When PictureId matches no picture, nothing
        /// happens. It runs after each detail insert or update so the file name follows the current
        /// Name.
        /// </summary>
        protected virtual async Task UpdatePictureSeoNamesAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            var picture = await _pictureService.GetPictureByIdAsync(galmeRenContractValueDetail.PictureId);
            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id, await _pictureService.GetPictureSeNameAsync(galmeRenContractValueDetail.Name));
        }

        /// <summary>
        /// Mails every customer mapped to the owner role, one message each, in the default admin
        /// language. The role is looked up by system name; customers are then inner-joined with the
        /// role mappings and filtered on that role's Id.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerPayInstalmentAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            // load owner group to send notification mail
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);

            // ToList runs the query before any mail is sent; a customer with no mapping to the
            // role is not in the result.
            var ownerCustomers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, ownerCustomer => ownerCustomer.Id, ccrm => ccrm.CustomerId, (ownerCustomer, ccrm) => new { ownerCustomer, ccrm })
                .Where(pair => pair.ccrm.CustomerRoleId == ownerRole.Id)
                .Select(pair => pair.ownerCustomer)
                .ToList();

            // Sends run one after another; an exception from one send stops the rest and
            // propagates to the calling action.
            foreach (var ownerCustomer in ownerCustomers)
                await _supportRequestsMessageService.SendNotifyOwnerGroupThatCustomerPayInstalment(galmeRenContractValueDetail, _localizationSettings.DefaultAdminLanguageId, ownerCustomer);
        }

        /// <summary>
        /// Same pattern as the owner helper, for members of the role named by
        /// IxtetiaDefaults.ContractsRoleName.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerPayInstalmentAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            // load contract group to send notification mail
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.ContractsRoleName);
            // Inner join on customer Id, kept only where the mapping's role is the contracts role.
            var contractCustomers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, contractCustomer => contractCustomer.Id, ccrm => ccrm.CustomerId, (contractCustomer, ccrm) => new { contractCustomer, ccrm })
                .Where(pair => pair.ccrm.CustomerRoleId == contractRole.Id)
                .Select(pair => pair.contractCustomer)
                .ToList();

            foreach (var contractCustomer in contractCustomers)
                await _supportRequestsMessageService.SendNotifyContractGroupThatCustomerPayInstalment(galmeRenContractValueDetail, _localizationSettings.DefaultAdminLanguageId, contractCustomer);
        }

        /// <summary>
        /// Same pattern again, for members of the role named by
        /// IxtetiaDefaults.InstallaionsRoleName.
        /// </summary>
        protected virtual async Task NotifyInstallGroupThatCustomerPayInstalmentAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            // load install group to send notification mail
            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.InstallaionsRoleName);
            // Inner join on customer Id, kept only where the mapping's role is the install role.
            var installCustomers = _customerRepository.Table
                .Join(_customerCustomerRoleMappingRepository.Table, installCustomer => installCustomer.Id, ccrm => ccrm.CustomerId, (installCustomer, ccrm) => new { installCustomer, ccrm })
                .Where(pair => pair.ccrm.CustomerRoleId == installRole.Id)
                .Select(pair => pair.installCustomer)
                .ToList();
            foreach (var installCustomer in installCustomers)
                await _supportRequestsMessageService.SendNotifyInstallGroupThatCustomerPayInstalment(galmeRenContractValueDetail, _localizationSettings.DefaultAdminLanguageId, installCustomer);
        }

        /// <summary>
        /// Finds the customer to thank by walking detail, then parent contract value, then the
        /// contract linked to that value, then its CustomerId, and sends one thank-you mail in the
        /// default admin language.
        /// </summary>
        protected virtual async Task NotifyCustomerThanksForPayInstalmentAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            // The parent is reloaded by the detail's foreign key, and the contract is looked up by
            // that parent's Id.
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            var elevContract = await _elevContractService.GetElevContractByContractValueIdAsync(galmeRenContractValue.Id);

            var customer = await _customerService.GetCustomerByIdAsync((int)elevContract?.CustomerId);

            await _supportRequestsMessageService.SendNotifyCustomerThanksForPayInstalment(galmeRenContractValueDetail, _localizationSettings.DefaultAdminLanguageId, customer);
        }

        /// <summary>
        /// Saves the Name, Description and Body translations from model.Locales for a contract
        /// value, one call per field and language. It needs the entity to exist already, so Create
        /// and Edit call it after the insert or update. An empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_contract_value galmeRenContractValue, GalmeRenContractValueModel model)
        {
            foreach (var localized in model.Locales)
            {
                // The lambda picks which property the translated value belongs to.
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractValue, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractValue, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractValue, x => x.Body, localized.Body, localized.LanguageId);

            }
        }

        /// <summary>
        /// Detail counterpart of UpdateAttributeLocalesAsync; only Name and PaymentCondition are
        /// localized. It is called after the detail has been saved so the entity has its Id.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(galmeren_contract_value_detail galmeRenContractValueDetail, GalmeRenContractValueDetailModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractValueDetail, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenContractValueDetail, x => x.PaymentCondition, localized.PaymentCondition, localized.LanguageId);

            }
        }

        /// <summary>
        /// Decides where to send the browser after a full-page instalment edit. A path the URL
        /// helper accepts as local is used as is; an absolute http or https URL is used only when
        /// its authority equals the current request host, compared without case; anything else,
        /// including null or empty, ends at ListPayments.
        /// </summary>
        private IActionResult RedirectToReturnUrl(string returnUrl)
        {
            if (!string.IsNullOrEmpty(returnUrl))
            {
                // Local paths, such as a path starting with a single slash, are redirected to
                // without further checks.
                if (Url.IsLocalUrl(returnUrl))
                    return Redirect(returnUrl);

                // Example: an absolute https address on the same host as Request.Host passes; the
                // same path on another host, or a URL with a scheme other than http or https,
                // falls through to ListPayments.
                if (Uri.TryCreate(returnUrl, UriKind.Absolute, out var uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(uri.Authority, Request.Host.Value, StringComparison.OrdinalIgnoreCase))
                    return Redirect(uri.AbsoluteUri);
            }

            return RedirectToAction("ListPayments");
        }

        #endregion

        #region ElevatorElevationCategory

        /// <summary>
        /// Returns all stages in projected form as JSON for a dropdown; no permission check runs
        /// here.
        /// </summary>
        public virtual IActionResult GetAllElevStagesProjected()
        {
            // Sync call; the projected list comes straight from the stage service.
            var items = _elevStageService.GetAllElevStagesProjected();

            return Json(items);
        }

        /// <summary>
        /// Builds the sub-stage dropdown for a stage id sent by an AJAX call. A null or empty id
        /// throws ArgumentNullException, and a non-numeric id makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        public virtual async Task<IActionResult> GetAllElevStageDetailsProjectedAsync(string stageId, bool? addSelectStateItem, bool? addAsterisk)
        {
            //This action method gets called via an ajax request
            if (string.IsNullOrEmpty(stageId))
                throw new ArgumentNullException(nameof(stageId));

            // An id with no stage yields an empty list below rather than an error, so the
            // placeholder rules decide the whole result.
            var elevStage = await _elevStageService.GetElevStageByIdAsync(Convert.ToInt32(stageId));
            var subStages = elevStage == null ?
                new List<StageDetailDto>() :
                _elevStageService.GetAllElevStageDetailsProjected(Convert.ToInt32(stageId));

            // Projects to anonymous id/name pairs so the placeholder entries below can be inserted
            // into the same list.
            var result = subStages.Select(s => new { id = s.id, name = s.name }).ToList();

            // Placeholder rules, checked in order. A null flag counts as false. When addAsterisk
            // is true, a "*" entry with id 0 goes first and no other placeholder is added.
            if (addAsterisk.HasValue && addAsterisk.Value)
            {
                result.Insert(0, new { id = 0, name = "*" });
            }
            else
            {
                // Unknown stage: the list is empty, so the result is a single id 0 entry, "Select
                // Sub Stage" when addSelectStateItem is true, otherwise "Other".
                if (elevStage == null)
                {
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                        result.Insert(0, new { id = 0, name = "Select Sub Stage" });
                    else
                        result.Insert(0, new { id = 0, name = "Other" });
                }
                else
                {
                    // Known stage without sub stages always gets a lone "Other" entry, whatever
                    // addSelectStateItem says. With sub stages, "Select Sub Stage" is prepended
                    // only when asked for. Example: sub stages A and B with addSelectStateItem
                    // true give [0 Select Sub Stage, A, B]; with it false, just [A, B].
                    if (!result.Any())
                        result.Insert(0, new { id = 0, name = "Other" });
                    else
                    {
                        if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                            result.Insert(0, new { id = 0, name = "Select Sub Stage" });
                    }
                }
            }

            // The JSON array keeps the inserted order, placeholder first.
            return Json(result);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Entry route; sends the user to the contract value list.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Shows the contract value list page; the grid rows come from GalmeRenContractValueList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // A denial here renders the access-denied view; the JSON actions below return the
            // data-tables form of denial instead.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueSearchModelAsync(new GalmeRenContractValueSearchModel());

            // Views are addressed by their full path inside the plugin folder.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/List.cshtml", model);
        }

        /// <summary>
        /// Returns one page of contract values as JSON for the grid, filtered and paged by the
        /// posted search model.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> GalmeRenContractValueList(GalmeRenContractValueSearchModel searchModel)
        {
            // Denial returns access-denied JSON that the grid can read, not an HTML view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows the payments list page, built on a detail search model. It is also the fallback
        /// target of RedirectToReturnUrl and of the EditInstalment redirects.
        /// </summary>
        public virtual async Task<IActionResult> ListPayments()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailSearchModelAsync(new GalmeRenContractValueDetailSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/ListPayments.cshtml", model);
        }

        /// <summary>
        /// POST overload that feeds the payments grid with JSON; the GET and POST ListPayments
        /// actions share a name and are told apart by HTTP method.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ListPayments(GalmeRenContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailPaymentsListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Empty create form; the factory gets a new model, no entity, and false as the third
        /// argument, the value used for a first display.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueModelAsync(new GalmeRenContractValueModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form posted a field named
        /// save-continue, so the button pressed decides between staying on Edit and returning to
        /// List.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            // With invalid model state nothing is written and the form is shown again.
            if (ModelState.IsValid)
            {
                // The insert runs before the activity log and the locales, so
                // galmeRenContractValue.Id is set for the log message and for the localized
                // values.
                var galmeRenContractValue = model.ToEntity<galmeren_contract_value>();
                await _galmeRenContractValueService.InsertGalmeRenContractValueAsync(galmeRenContractValue);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenContractValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenContractValue"), galmeRenContractValue.Id), galmeRenContractValue);

                await UpdateAttributeLocalesAsync(galmeRenContractValue, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractValueCreatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenContractValue.Id }) : RedirectToAction("List");
            }

            // Failed validation: the posted model is rebuilt with true as the third argument, the
            // value passed on redisplay, so the user's input is kept.
            model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/Create.cshtml", model);
        }

        /// <summary>
        /// Loads one contract value for editing; an unknown id redirects to List instead of
        /// failing.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(id);
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueModelAsync(null, galmeRenContractValue, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this overload match only posts carrying a save or save-continue
        /// field.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(model.Id);
            // A record deleted meanwhile sends the user back to List and discards the post.
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // ToEntity copies the posted values onto the loaded entity, so members the mapping
                // does not touch keep their stored values.
                galmeRenContractValue = model.ToEntity(galmeRenContractValue);
                await _galmeRenContractValueService.UpdateGalmeRenContractValueAsync(galmeRenContractValue);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenContractValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenContractValue"), galmeRenContractValue.Id), galmeRenContractValue);

                await UpdateAttributeLocalesAsync(galmeRenContractValue, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractValueUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenContractValue.Id }) : RedirectToAction("List");
            }

            // Redisplay after failed validation passes both the posted model and the stored entity
            // to the factory.
            model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueModelAsync(model, galmeRenContractValue, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/Edit.cshtml", model);
        }

        /// <summary>
        /// POST only. An unknown id returns to List; a delete that throws is shown as an error
        /// notification and sends the user back to the Edit page of the same record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(id);
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            try
            {
                // The activity log and success message follow the delete, so neither is written
                // when the delete throws.
                await _galmeRenContractValueService.DeleteGalmeRenContractValueAsync(galmeRenContractValue);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenContractValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenContractValue"), galmeRenContractValue.Id), galmeRenContractValue);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractValueDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = galmeRenContractValue.Id });
            }
        }

        /// <summary>
        /// JSON grid of the details belonging to one contract value. Unlike the page actions, a
        /// missing parent throws ArgumentException rather than redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> GalmeRenContractValueDetails(GalmeRenContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return await AccessDeniedDataTablesJson();

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(searchModel.GalmeRenContractValueId)
                ?? throw new ArgumentException("No galmeRenContractValue found with the specified id");

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailListModelAsync(searchModel, galmeRenContractValue);

            return Json(model);
        }

        /// <summary>
        /// Opens the add-detail popup for an existing contract value; the parent is handed to the
        /// factory so the new detail is tied to it.
        /// </summary>
        public virtual async Task<IActionResult> GalmeRenContractValueDetailCreatePopup(int galmeRenContractValueId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueId);
            // An unknown parent id leads to List rather than a popup.
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(new GalmeRenContractValueDetailModel(), galmeRenContractValue, null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/GalmeRenContractValueDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Saves a new detail posted from the popup, then redisplays the same popup view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> GalmeRenContractValueDetailCreatePopup(GalmeRenContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(model.GalmeRenContractValueId);
            // The parent must still exist before anything is written.
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                var galmeRenContractValueDetail = model.ToEntity<galmeren_contract_value_detail>();

                // Payment is derived, not taken from the form: the parent's TotalWithTax times
                // model.PaymentPercentage, used exactly as entered. Example: TotalWithTax 20000
                // and PaymentPercentage 0.3 give 6000, while 30 would give 600000. When
                // TotalWithTax is null, Payment keeps the value ToEntity mapped.
                var total = (await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId)).TotalWithTax;
                if (total != null)
                    galmeRenContractValueDetail.Payment = total * model.PaymentPercentage;
                // Drops the time part, so DueDate holds midnight of the chosen day; the DateTime
                // Kind is kept.
                galmeRenContractValueDetail.DueDate = galmeRenContractValueDetail.DueDate.Date;

                // Inserted before the picture rename, activity log and locales, which all need the
                // saved entity and its Id.
                await _galmeRenContractValueDetailService.InsertGalmeRenContractValueDetailAsync(galmeRenContractValueDetail);

                await UpdatePictureSeoNamesAsync(galmeRenContractValueDetail);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenContractValueDetail"), galmeRenContractValueDetail.Id), galmeRenContractValueDetail);

                await UpdateLocalesAsync(galmeRenContractValueDetail, model);

                // Set only after a successful save; the popup view is returned again with this
                // flag marking that the save went through.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/GalmeRenContractValueDetailCreatePopup.cshtml", model);
            }

            //prepare model
            model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(model, galmeRenContractValue,
                null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/GalmeRenContractValueDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Opens the edit popup; both the detail and its parent must exist, otherwise the user goes
        /// to List.
        /// </summary>
        public virtual async Task<IActionResult> GalmeRenContractValueDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(id);
            if (galmeRenContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(null, galmeRenContractValue, galmeRenContractValueDetail, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/GalmeRenContractValueDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Edit popup save: Payment and DueDate are derived as on create, then the update, picture
        /// rename, activity log and locales follow in that order.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> GalmeRenContractValueDetailEditPopup(GalmeRenContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(model.Id);
            if (galmeRenContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (galmeRenContractValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Posted values are copied onto the stored detail before the derived fields
                // overwrite Payment and DueDate.
                galmeRenContractValueDetail = model.ToEntity(galmeRenContractValueDetail);

                // Payment is recomputed from the parent's current TotalWithTax on every save here,
                // so a changed total or percentage shows up in the saved row.
                var total = (await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId)).TotalWithTax;
                if (total != null)
                    galmeRenContractValueDetail.Payment = total * model.PaymentPercentage;
                galmeRenContractValueDetail.DueDate = galmeRenContractValueDetail.DueDate.Date;

                await _galmeRenContractValueDetailService.UpdateGalmeRenContractValueDetailAsync(galmeRenContractValueDetail);

                await UpdatePictureSeoNamesAsync(galmeRenContractValueDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenContractValueDetail"), galmeRenContractValueDetail.Id), galmeRenContractValueDetail);

                await UpdateLocalesAsync(galmeRenContractValueDetail, model);

                // Same success flag as the create popup.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/GalmeRenContractValueDetailEditPopup.cshtml", model);
            }

            //prepare model
            model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(model, galmeRenContractValue,
                galmeRenContractValueDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/GalmeRenContractValueDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Instalment edit page, guarded by the receipt-report permission instead of
        /// ManageContractPayments; a missing detail or parent leads to ListPayments.
        /// </summary>
        public virtual async Task<IActionResult> EditInstalment(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(id);
            if (galmeRenContractValueDetail == null)
                return RedirectToAction("ListPayments");

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (galmeRenContractValue == null)
                return RedirectToAction("ListPayments");

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(null, galmeRenContractValue, galmeRenContractValueDetail, false);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/EditInstalment.cshtml", model);
        }

        /// <summary>
        /// Records an instalment payment. Unlike the popup edit, Payment and DueDate are not
        /// recomputed here; PaidOff, PictureId and the other mapped fields come from the form.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditInstalment(GalmeRenContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(model.Id);
            if (galmeRenContractValueDetail == null)
                return RedirectToAction("ListPayments");

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (galmeRenContractValue == null)
                return RedirectToAction("ListPayments");

            if (ModelState.IsValid)
            {
                // The old picture id and paid state are read before ToEntity overwrites them; ==
                // true counts a null PaidOff as unpaid.
                var prevPictureId = galmeRenContractValueDetail.PictureId;
                var prevPaidOff = galmeRenContractValueDetail.PaidOff == true;
                // From here the entity holds the posted values, which may change PictureId and
                // PaidOff.
                galmeRenContractValueDetail = model.ToEntity(galmeRenContractValueDetail);
                // PayOffDate is set to today's UTC date on every valid save, whether or not
                // PaidOff changed.
                galmeRenContractValueDetail.PayOffDate = DateTime.UtcNow.Date;

                // The row is saved before the old picture is deleted, so the stored row already
                // points at the new picture, or none, when the deletion runs.
                await _galmeRenContractValueDetailService.UpdateGalmeRenContractValueDetailAsync(galmeRenContractValueDetail);

                //delete an old picture (if deleted or updated)
                if (prevPictureId > 0 && prevPictureId != galmeRenContractValueDetail.PictureId)
                {
                    // Reached only when a picture existed and the posted PictureId differs,
                    // including 0 after a removal; an id with no picture row is skipped.
                    var prevPicture = await _pictureService.GetPictureByIdAsync(prevPictureId);
                    if (prevPicture != null)
                        await _pictureService.DeletePictureAsync(prevPicture);
                }

                // Renames the current picture after the detail Name, as the popup actions do.
                await UpdatePictureSeoNamesAsync(galmeRenContractValueDetail);
                // Only the switch from unpaid to paid sends mail. prevPaidOff holds the PaidOff
                // value stored before this save. Saving a paid instalment again, or un-marking it,
                // notifies no one.
                if (!prevPaidOff && model.PaidOff)
                {
                    //notify ownergroup that customer pay instalment

                    await NotifyOwnerGroupThatCustomerPayInstalmentAsync(galmeRenContractValueDetail);
                    // The four mails go out one after another in this order. The detail is already
                    // saved by then, so a throw from any of them leaves the saved payment in place
                    // but skips the remaining mails, the activity log and the locale save.
                    await NotifyContractGroupThatCustomerPayInstalmentAsync(galmeRenContractValueDetail);
                    await NotifyInstallGroupThatCustomerPayInstalmentAsync(galmeRenContractValueDetail);
                    await NotifyCustomerThanksForPayInstalmentAsync(galmeRenContractValueDetail);
                }

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenContractValueDetail"), galmeRenContractValueDetail.Id), galmeRenContractValueDetail);

                await UpdateLocalesAsync(galmeRenContractValueDetail, model);

                // Same success flag as the popups; the instalment view is returned again.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/EditInstalment.cshtml", model);
            }

            //prepare model
            model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(model, galmeRenContractValue,
                galmeRenContractValueDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/EditInstalment.cshtml", model);
        }

        /// <summary>
        /// Full-page variant of EditInstalment. The Referer header serves as the return address: on
        /// a missing record the user goes back there through RedirectToReturnUrl, and it is handed
        /// to the view in ViewBag.ReturnUrl. With no Referer header, ToString yields an empty
        /// string, so ListPayments is the fallback.
        /// </summary>
        public virtual async Task<IActionResult> EditInstalmentNoPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(id);
            if (galmeRenContractValueDetail == null)
                return RedirectToReturnUrl(Request.Headers["Referer"].ToString());

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (galmeRenContractValue == null)
                return RedirectToReturnUrl(Request.Headers["Referer"].ToString());

            //prepare model
            var model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(null, galmeRenContractValue, galmeRenContractValueDetail, false);
            // The view gets the address the user came from so the POST can return there after
            // saving.
            ViewBag.ReturnUrl = Request.Headers["Referer"].ToString();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/EditInstalmentNoPopup.cshtml", model);
        }

        /// <summary>
        /// Same save as EditInstalment, but PayOffDate is stamped only when PaidOff goes from
        /// unpaid to paid, and a successful save redirects to ReturnUrl rather than showing the
        /// view again. ReturnUrl passes through RedirectToReturnUrl, so only local or same-host
        /// http and https addresses are followed.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditInstalmentNoPopup(GalmeRenContractValueDetailModel model, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(model.Id);
            if (galmeRenContractValueDetail == null)
                return RedirectToReturnUrl(ReturnUrl);

            //try to get a galmeRenContractValue with the specified id
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (galmeRenContractValue == null)
                return RedirectToReturnUrl(ReturnUrl);

            if (ModelState.IsValid)
            {
                var prevPictureId = galmeRenContractValueDetail.PictureId;
                // The paid state is the one stored before this save. Both the PayOffDate
                // stamp and the notifications below depend on this one captured value.
                var originalPaidOff = galmeRenContractValueDetail.PaidOff == true;
                // ToEntity copies the posted values, including PaidOff and PictureId, onto the
                // stored detail.
                galmeRenContractValueDetail = model.ToEntity(galmeRenContractValueDetail);
                // Example: stored PaidOff null or false and posted true stamps today's UTC date;
                // stored true and posted true, or any post with PaidOff false, leaves PayOffDate
                // as ToEntity set it.
                if (!originalPaidOff && model.PaidOff)
                {
                    galmeRenContractValueDetail.PayOffDate = DateTime.UtcNow.Date;
                }

                await _galmeRenContractValueDetailService.UpdateGalmeRenContractValueDetailAsync(galmeRenContractValueDetail);

                //delete an old picture (if deleted or updated)
                if (prevPictureId > 0 && prevPictureId != galmeRenContractValueDetail.PictureId)
                {
                    var prevPicture = await _pictureService.GetPictureByIdAsync(prevPictureId);
                    if (prevPicture != null)
                        await _pictureService.DeletePictureAsync(prevPicture);
                }

                // Renames the current picture after the detail Name once the old one is gone.
                await UpdatePictureSeoNamesAsync(galmeRenContractValueDetail);
                // Same four mails as EditInstalment, in the same order, sent after the row is
                // saved.
                if (!originalPaidOff && model.PaidOff)
                {
                    //notify ownergroup that customer pay instalment

                    await NotifyOwnerGroupThatCustomerPayInstalmentAsync(galmeRenContractValueDetail);
                    await NotifyContractGroupThatCustomerPayInstalmentAsync(galmeRenContractValueDetail);
                    await NotifyInstallGroupThatCustomerPayInstalmentAsync(galmeRenContractValueDetail);
                    await NotifyCustomerThanksForPayInstalmentAsync(galmeRenContractValueDetail);
                }

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenContractValueDetail"), galmeRenContractValueDetail.Id), galmeRenContractValueDetail);

                await UpdateLocalesAsync(galmeRenContractValueDetail, model);

                // Reached only after a valid save; an invalid post shows the form again instead.
                return RedirectToReturnUrl(ReturnUrl);
            }

            //prepare model
            model = await _galmeRenContractValueModelFactory.PrepareGalmeRenContractValueDetailModelAsync(model, galmeRenContractValue,
                galmeRenContractValueDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenContractValue/EditInstalmentNoPopup.cshtml", model);
        }

        /// <summary>
        /// Deletes one detail from a grid row and returns an empty JSON result to the AJAX caller;
        /// an unknown id throws ArgumentException instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> GalmeRenContractValueDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractPayments))
                return AccessDeniedView();

            //try to get a galmeRenContractValueDetail with the specified id
            var galmeRenContractValueDetail = await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailByIdAsync(id)
                ?? throw new ArgumentException("No galmeRenContractValueDetail found with the specified id");

            // The entity is deleted first; the activity log still reads its Id from the loaded
            // object.
            await _galmeRenContractValueDetailService.DeleteGalmeRenContractValueDetailAsync(galmeRenContractValueDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGalmeRenContractValueDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenContractValueDetail"), galmeRenContractValueDetail.Id), galmeRenContractValueDetail);

            return new NullJsonResult();
        }

        /// <summary>
        /// Dropdown of one contract value's details, with each detail's PaymentCondition as its
        /// name. The placeholder rules match GetAllElevStageDetailsProjectedAsync, but the texts
        /// come from the localization resources Admin.Address.SelectState and Admin.Address.Other.
        /// No permission check runs here; an empty id throws ArgumentNullException and a
        /// non-numeric one a FormatException.
        /// </summary>
        public virtual async Task<IActionResult> GetGalmeRenContractValueDetailsByGalmeRenContractValueId(string galmeRenContractValueId, bool? addSelectStateItem, bool? addAsterisk)
        {
            if (string.IsNullOrEmpty(galmeRenContractValueId))
                throw new ArgumentNullException(nameof(galmeRenContractValueId));

            // An id with no contract value yields an empty detail list, so only a placeholder is
            // returned.
            var galmeRenContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(Convert.ToInt32(galmeRenContractValueId));
            var details = galmeRenContractValue == null ?
                new List<galmeren_contract_value_detail>() :
                (await _galmeRenContractValueDetailService.GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(galmeRenContractValue.Id)).ToList();

            // Anonymous id/name pairs let the localized placeholders be inserted into the same
            // list.
            var result = details.Select(s => new { id = s.Id, name = s.PaymentCondition }).ToList();

            // A true addAsterisk puts "*" with id 0 first and skips every other placeholder; a
            // null flag counts as false.
            if (addAsterisk.HasValue && addAsterisk.Value)
            {
                result.Insert(0, new { id = 0, name = "*" });
            }
            else
            {
                // Unknown contract value: a single id 0 entry, the localized SelectState text when
                // addSelectStateItem is true, otherwise the localized Other text.
                if (galmeRenContractValue == null)
                {
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                    else
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                }
                else
                {
                    // A known contract value without details gets a lone Other entry even when
                    // addSelectStateItem is true; with details, SelectState is prepended only on
                    // request.
                    if (!result.Any())
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                    else
                    {
                        if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                            result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                    }
                }
            }

            // Placeholders, when present, come first in the returned array.
            return Json(result);
        }
        #endregion
    }
}
