/*
 * Runs the admin pages for elev maintenance cards and their visits. Each action first checks a
 * permission from SupportRequestsPermissionProvider. It then loads entities through
 * IElevMaintenanceCardService, builds view models with IElevMaintenanceCardModelFactory, and
 * returns a plugin view, grid JSON or a redirect. The maintenance-type flags decide which customer
 * a card is bound to: a quick card gets a newly created customer account with a password, roles,
 * an address and address attributes, while free and paid cards take the customer of an install
 * contract or a maintenance contract. Create, Edit and Delete keep that binding in step and remove
 * the quick customer's data when the card no longer needs it. Visit actions save visits, convert
 * visit dates to UTC, and send messages when a technician or customer signature changes from unset
 * to set.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Tax;
using Nop.Core.Domain.Security;
using Nop.Services.Catalog;
using Nop.Services.Helpers;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Customers;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Logging;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Every public action checks its own permission record before reading or writing data. Page
    /// actions answer a failed check with AccessDeniedView, and the two grid-data posts answer with
    /// AccessDeniedDataTablesJson.
    /// </summary>
    public class ElevMaintenanceCardController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// The notify helpers query the customer table and the role-mapping table directly, joining
        /// them to find every customer mapped to a given role.
        /// </summary>
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
        /// <summary>
        /// DeleteAllCustomerDataAsync uses this to delete password rows one by one. The rows are
        /// read through ICustomerService but deleted through this repository.
        /// </summary>
        private readonly IRepository<CustomerPassword> _customerPasswordRepository;
        private readonly INopFileProvider _fileProvider;
        /// <summary>
        /// Sends the signature messages. Every call passes the default admin language taken from
        /// _localizationSettings.
        /// </summary>
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        /// <summary>
        /// Together with _elevMaintenanceContractService, this resolves the customer for free cards
        /// (through the install contract) and paid cards (through the maintenance contract).
        /// </summary>
        private readonly IElevContractService _elevContractService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;

        private readonly ICustomerActivityService _customerActivityService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevMaintenanceCardModelFactory _elevMaintenanceCardModelFactory;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        /// <summary>
        /// Stores the per-address attributes written for quick cards (names, coordinates, picture
        /// id and, in Create, email). The same attributes are read back and deleted when the quick
        /// customer is removed.
        /// </summary>
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IWorkContext _workContext;
        private readonly IPictureService _pictureService;
        private readonly ICustomerService _customerService;
        private readonly IEncryptionService _encryptionService;
        private readonly IAddressService _addressService;
        /// <summary>
        /// Only DefaultAdminLanguageId is read, as the language for every notification sent from
        /// this controller.
        /// </summary>
        private readonly LocalizationSettings _localizationSettings;
        
        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies come from the dependency injection container. The constructor only
        /// stores them in the readonly fields.
        /// </summary>
        public ElevMaintenanceCardController(IElevMaintenanceContractService elevMaintenanceContractService,
            IElevContractService elevContractService,
            IRepository<CustomerPassword> customerPasswordRepository,
            SupportRequestsMessageService supportRequestsMessageService,
            INopFileProvider fileProvider,
            IRepository<Customer> customerRepository,
            IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
            LocalizationSettings localizationSettings,
            IAddressService addressService,
            IEncryptionService encryptionService,
            ICustomerService customerService,
            IPictureService pictureService,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevMaintenanceCardModelFactory elevMaintenanceCardModelFactory,
            IElevMaintenanceCardService elevMaintenanceCardService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevContractService = elevContractService;
            _customerPasswordRepository = customerPasswordRepository;
            _supportRequestsMessageService = supportRequestsMessageService;
            _fileProvider = fileProvider;
            _customerRepository = customerRepository;
            _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
            _localizationSettings = localizationSettings;
            _addressService = addressService;
            _encryptionService = encryptionService;
            _customerService = customerService;
            _pictureService = pictureService;

            _customerActivityService = customerActivityService;
            _dateTimeHelper = dateTimeHelper;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevMaintenanceCardModelFactory = elevMaintenanceCardModelFactory;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities


        /// <summary>
        /// Выполняет удаление ВСЕХ данных клиента, тоесть удаляет пользователя.
        /// - Удаляет данные пользователя:
        ///     1. Пароль
        ///     2. Закрепление с ролями
        ///     3. Аттрибуты доп. : Имя, Фамилия, Адрес, Позиция(GPS - координаты)
        ///     4. Адреса пользоватей
        ///     5. Миниатюра изображения в адрессе пользователя
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        protected virtual async Task DeleteAllCustomerDataAsync(int customerId)
        {
            // The customer entity is loaded up front because the role-mapping removal, the
            // password lookup and the final delete all take the entity rather than the id.
            var customer = await _customerService.GetCustomerByIdAsync(customerId);

            // The address list is fetched twice. The full list is unlinked and deleted later,
            // while the first entry alone is used to find the picture and the generic attributes
            // written when the quick customer was created.
            var addresses = await _customerService.GetAddressesByCustomerIdAsync(customerId);
            var address = (await _customerService.GetAddressesByCustomerIdAsync(customerId))?.FirstOrDefault();

            // The attribute key group is the runtime type name of the address. This matches the
            // key group SaveAttributeAsync used when the attributes were stored on the Address.
            // When the customer has no address, this is null and the whole address block is
            // skipped, which is harmless because the list is then empty.
            var attributeKeyGroup = address?.GetType()?.Name;

            if (!string.IsNullOrEmpty(attributeKeyGroup))
            {
                // Удаление изображения
                var attTopicImageId = await _genericAttributeService.GetAttributeAsync<int>(address, IxtetiaDefaults.AddressHomeEnterancePichAttribute);

                // The stored value is read as int. A value of 0 means no entrance picture was
                // saved, so only a positive id leads to a picture lookup.
                if (attTopicImageId > 0)
                {
                    var topicImage = await _pictureService.GetPictureByIdAsync(attTopicImageId);

                    // The picture may already have been removed elsewhere, so a null result is
                    // simply passed over.
                    if (topicImage != null)
                    {
                        await _pictureService.DeletePictureAsync(topicImage);
                    }
                }

                //delete attributes
                var attributes = await _genericAttributeService.GetAttributesForEntityAsync(address.Id, attributeKeyGroup);

                // Attributes are deleted one record at a time. Only those of the first address are
                // loaded, selected by its Id together with the type-name key group.
                foreach (var attr in attributes)
                {
                    await _genericAttributeService.DeleteAttributeAsync(attr);
                }


                // Each address is unlinked from the customer before it is deleted, so no
                // customer-address mapping is left pointing at a removed row.
                foreach (var address1 in addresses)
                {
                    await _customerService.RemoveCustomerAddressAsync(customer, address1);
                    await _addressService.DeleteAddressAsync(address1);
                }
            }

            // Remove closing with roles
            var roles = await _customerService.GetCustomerRolesAsync(customer, false);
            // Role mappings are removed before the customer itself is deleted, so no mapping row
            // keeps referring to the customer.
            foreach (var role in roles)
            {
                await _customerService.RemoveCustomerRoleMappingAsync(customer, role);
            }

            // Passwords
            var passwords = await _customerService.GetCustomerPasswordsAsync(customer.Id);
            // Every stored password record of the customer is deleted, not only the latest one.
            foreach (var password in passwords)
            {
                await _customerPasswordRepository.DeleteAsync(password);
            }

            // Delete user !!! 
            await _customerService.DeleteCustomerAsync(customer);
        }

        /// <summary>
        /// Renames the stored file of the card's picture to an SEO name derived from the card's
        /// Name. If PictureId finds no picture (for example 0), nothing changes. Create calls this
        /// before the card is inserted.
        /// </summary>
        protected virtual async Task UpdatePictureSeoNamesAsync(ElevMaintenanceCardModel elevMaintenanceCardModel)
        {
            var picture = await _pictureService.GetPictureByIdAsync(elevMaintenanceCardModel.PictureId);
            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id, await _pictureService.GetPictureSeNameAsync(elevMaintenanceCardModel.Name));
        }

        /// <summary>
        /// Update attribute locales
        /// </summary>
        /// <param name="elevMaintenanceCard">Elev maintenance card</param>
        /// <param name="model">Elev maintenance card model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_card elevMaintenanceCard, ElevMaintenanceCardModel model)
        {
            // Writes one localized Name for each language entry posted in the model. The card must
            // already have its Id, so callers run this only after the insert or update.
            foreach (var local in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceCard,
                                                                      x => x.Name,
                                                                      local.Name,
                                                                      local.LanguageId);
            }
        }


        /// <summary>
        /// Update locales
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Elev maintenance card visit</param>
        /// <param name="model">Elev maintenance card visit model</param>
        protected virtual async Task UpdateLocalesAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, ElevMaintenanceCardVisitsModel model)
        {
            // Same pattern for the visit's Notes field, with one localized value per posted
            // language. Callers run it after the visit is inserted or updated.
            foreach (var local in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceCardVisit,
                                                                      x => x.Notes,
                                                                      local.Notes,
                                                                      local.LanguageId);
            }
        }

        /// <summary>
        /// Sends the customer-signature message to every customer mapped to the owner role, each in
        /// the default admin language.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.OwnerRoleName);

            // Joins customers to their role mappings and keeps the customers whose mapping points
            // at the owner role's Id.
            var filteredCustomers = from ownerCustomer in _customerRepository.Table
                                    join ccrm in _customerCustomerRoleMappingRepository.Table on ownerCustomer.Id equals ccrm.CustomerId
                                    where ccrm.CustomerRoleId == ownerRole.Id
                                    select ownerCustomer;

            // The query runs once and is materialized into a list before any awaited send, so the
            // enumeration is finished before messaging starts.
            var customers = filteredCustomers.ToList();

            foreach (var customer in customers)
            {
                await _supportRequestsMessageService.NotifyOwnerGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit, _localizationSettings.DefaultAdminLanguageId, customer);
            }
        }

        /// <summary>
        /// Same as the owner version, but for customers mapped to the contracts role.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.ContractsRoleName);

            var filteredCustomers = from contractCustomer in _customerRepository.Table
                                    join ccrm in _customerCustomerRoleMappingRepository.Table on contractCustomer.Id equals ccrm.CustomerId
                                    where ccrm.CustomerRoleId == contractRole.Id
                                    select contractCustomer;

            var customers = filteredCustomers.ToList();

            foreach (var customer in customers)
            {
                await _supportRequestsMessageService.NotifyContractGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit, _localizationSettings.DefaultAdminLanguageId, customer);
            }
        }

        /// <summary>
        /// Same pattern for customers mapped to the role named by
        /// IxtetiaDefaults.MaintenanceRoleName.
        /// </summary>
        protected virtual async Task NotifyMaintenanceGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.MaintenanceRoleName);

            var filteredCustomers = from maintenanceCustomer in _customerRepository.Table
                                    join ccrm in _customerCustomerRoleMappingRepository.Table on maintenanceCustomer.Id equals ccrm.CustomerId
                                    where ccrm.CustomerRoleId == installRole.Id
                                    select maintenanceCustomer;

            var customers = filteredCustomers.ToList();

            foreach (var customer in customers)
            {
                await _supportRequestsMessageService.NotifyMaintenanceGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit, _localizationSettings.DefaultAdminLanguageId, customer);
            }
        }

        /// <summary>
        /// Thanks the card's own customer after they sign a visit. The recipient is found through
        /// the card that the visit belongs to.
        /// </summary>
        protected virtual async Task NotifyCustomerThanksForSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            var tmpElevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);
            // If the card is not found, CustomerId is a null int? and .Value throws
            // InvalidOperationException. That stops this message and any steps of the caller that
            // follow it.
            var customer = await _customerService.GetCustomerByIdAsync((tmpElevMaintenanceCard?.CustomerId).Value);

            await _supportRequestsMessageService.NotifyCustomerThanksForSignVisit(elevMaintenanceCardVisit, _localizationSettings.DefaultAdminLanguageId, customer);
        }

        /// <summary>
        /// Tells the card's customer that the technician signed the visit. The popup edit calls
        /// this before the visit update is saved.
        /// </summary>
        protected virtual async Task NotifyCustomerThatTechnianSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            var tmpElevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);
            // The customer is looked up the same way as in NotifyCustomerThanksForSignVisit. A
            // missing card makes .Value throw, which stops the caller before it saves.
            var customer = await _customerService.GetCustomerByIdAsync((tmpElevMaintenanceCard?.CustomerId).Value);

            await _supportRequestsMessageService.NotifyCustomerThatTechnianSignVisit(elevMaintenanceCardVisit, _localizationSettings.DefaultAdminLanguageId, customer);
        }

        /// <summary>
        /// Keeps a return URL only when it leads back to this site and otherwise yields the List
        /// action URL. A relative path accepted by Url.IsLocalUrl is returned unchanged. An
        /// absolute URL passes only with the http or https scheme and an authority equal to the
        /// request host. An empty value, another scheme or another host falls back to List.
        /// </summary>
        private string GetLocalReturnUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (Url.IsLocalUrl(url))
                    return url;

                // Uri.Authority is the host plus any non-default port. It is compared
                // case-insensitively with Request.Host.Value, so the same host name in different
                // letter case still matches.
                if (Uri.TryCreate(url, UriKind.Absolute, out var uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(uri.Authority, Request.Host.Value, StringComparison.OrdinalIgnoreCase))
                    return url;
            }

            // Fallback for anything not accepted above, so callers always get a usable target for
            // Redirect.
            return Url.Action("List");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Index only redirects, so the controller's default action lands on the card list.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the list page with an empty search model prepared by the factory. The grid on
        /// that page then loads its rows by posting to ElevMaintenanceCardList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardSearchModelAsync(new ElevMaintenanceCardSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint. The factory builds the page of rows for the posted search model, and
        /// null entries are removed from Data before serializing.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardList(ElevMaintenanceCardSearchModel searchModel)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardListModelAsync(searchModel);

            //check
            model.Data = model.Data.Where(obj =>
            {
                // Keeps only non-null rows. Other fields of the list model are sent as the factory
                // set them.
                if (obj != null)
                    return true;

                return false;
            }).ToArray();

            return Json(model);
        }

        /// <summary>
        /// Shows an empty create form. The factory is called with false here and with true when a
        /// posted model is shown again after failed validation.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(new ElevMaintenanceCardModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with
        /// the save-continue button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMaintenanceCardModel model, bool continueEditing)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardCreate))
                return AccessDeniedView();

            // Stays 0 unless one of the type branches below assigns it. A card whose flags match
            // none of the branches is saved with CustomerId 0.
            int customerId = 0;

            if (ModelState.IsValid)
            {
                // Maps the posted fields onto a new entity. CustomerId and CreatedOnUtc are then
                // set by this action instead of coming from the form.
                var elevMaintenanceCard = model.ToEntity<elev_maintenance_card>();

                elevMaintenanceCard.CreatedOnUtc = System.DateTime.Now;


                // update picture seo file name
                await UpdatePictureSeoNamesAsync(model);


                // Each branch needs exactly one type flag set. Quick alone creates a customer,
                // free alone uses the install contract, and paid alone uses the maintenance
                // contract. With two or three flags set, or none, no branch runs and customerId
                // stays 0.
                if (model.QuickMaintenanceType && !model.FreeMaintenanceType && !model.PaidMaintenanceType)
                {
                    // add new customer user to nopcommerce 
                    var customer = new Customer
                    {
                        Username = $"{model.CustomerFirstName}_{model.CustomerFamilyName}_{CommonHelper.GenerateRandomDigitCode(4)}",
                        Active = true,
                        Email = model.CustomerEmail,
                    };

                    // The customer is inserted first so it gets its Id. The password, both role
                    // mappings, the address link and the card's CustomerId all need that Id.
                    await _customerService.InsertCustomerAsync(customer);

                    customerId = customer.Id;

                    //a random password of its own for each customer
                    var password = CommonHelper.GenerateRandomDigitCode(20);
                    // A 20-digit random password is encrypted with IEncryptionService. It is
                    // stored with PasswordFormat.Encrypted so the recorded format matches how the
                    // value was encoded. The plain value is not kept or sent anywhere in this
                    // action.
                    password = _encryptionService.EncryptText(password);

                    //save passwords
                    var customerPassword = new CustomerPassword
                    {
                        CustomerId = customer.Id,
                        PasswordFormat = PasswordFormat.Encrypted,
                        Password = password,
                        CreatedOnUtc = DateTime.UtcNow
                    };

                    await _customerService.InsertCustomerPasswordAsync(customerPassword);

                    // The new account is mapped to the standard Registered role and to the
                    // plugin's maintenance-customers role, both looked up by system name.
                    var registeredRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.RegisteredRoleName);

                    var maintenanceCustomeRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.MaintenanceCustomersRoleName);

                    // Зарегестрированные
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = registeredRole.Id });

                    // Пользователи Ремонтного отдела
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = maintenanceCustomeRole.Id });

                    // create address  
                    var defaultAddress = new Address
                    {
                        Address1 = model.Address1,
                        PhoneNumber = model.CustomerMobile,
                        CreatedOnUtc = customer.CreatedOnUtc,
                    };

                    // The new address sets no country or state. A 0 id is turned into null so that
                    // no country or state reference is stored.
                    if (defaultAddress.CountryId == 0)
                        defaultAddress.CountryId = null;
                    if (defaultAddress.StateProvinceId == 0)
                        defaultAddress.StateProvinceId = null;

                    // The address is inserted before it is linked, so it has an Id for the
                    // customer-address mapping and for the generic attributes keyed on it.
                    await _addressService.InsertAddressAsync(defaultAddress);
                    await _customerService.InsertCustomerAddressAsync(customer, defaultAddress);

                    // Тут записывается  пользователя Имя,Фамилия, GPS
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.Address1Attribute, model.Address1);

                    // Names, coordinates, picture id and email are stored as generic attributes of
                    // the Address, not of the customer. DeleteAllCustomerDataAsync later finds
                    // them by the address Id and the type name of the address.
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.CustomerFirstNameAttribute, model.CustomerFirstName);
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.CustomerFamilyNameAttribute, model.CustomerFamilyName);

                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressLatitudeAttribute, model.Latitude);
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressLongitudeAttribute, model.Longitude);

                    // The card's picture id is recorded on the address so that deleting the quick
                    // customer also deletes this picture.
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressHomeEnterancePichAttribute, model.PictureId);

                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressCustomerEmailAttribute, model.CustomerEmail);
                }

                // Free card: the customer comes from the install contract. A null
                // InstallContractId is looked up as 0. If no contract is found, .Value on the null
                // CustomerId throws InvalidOperationException, and the card is not inserted.
                if (model.FreeMaintenanceType && !model.QuickMaintenanceType && !model.PaidMaintenanceType)
                {
                    customerId = ((await _elevContractService.GetElevContractByIdAsync(model.InstallContractId ?? 0))?.CustomerId).Value;
                }
                // Paid card: same lookup through the maintenance contract, with the same 0 default
                // and the same exception when the contract is missing.
                if (model.PaidMaintenanceType && !model.FreeMaintenanceType && !model.QuickMaintenanceType)
                {
                    customerId = ((await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.MaintenanceContractId ?? 0))?.CustomerId).Value;
                }

                // CustomerId is assigned after all branches so the inserted card carries whichever
                // customer was resolved, or 0.
                elevMaintenanceCard.CustomerId = customerId;

                // The insert gives the card its Id, which the activity-log message, the locale
                // records and the Edit redirect all use.
                await _elevMaintenanceCardService.InsertElevMaintenanceCardAsync(elevMaintenanceCard);


                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMaintenanceCard", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaintenanceCard"), elevMaintenanceCard.Id), elevMaintenanceCard);

                //locales
                await UpdateAttributeLocalesAsync(elevMaintenanceCard, model);

                // The success notice is queued before the redirect, so it appears on the next page
                // shown.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceCardCreatedSuccessfully"));

                // Goes to the new card's Edit page for save-continue and otherwise back to the
                // list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMaintenanceCard.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the card for the edit form. An unknown id redirects to the list instead of showing
        /// an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardEdit))
                return AccessDeniedView();

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(id);
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(null, elevMaintenanceCard, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts made with the save or save-continue
        /// buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMaintenanceCardModel model, bool continueEditing)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardEdit))
                return AccessDeniedView();

            // The stored card is reloaded by the posted Id. A missing card redirects to the list
            // before validation is checked.
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(model.Id);

            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            // Starts from the stored customer, so the card keeps it unless one of the type changes
            // below replaces it.
            int customerId = elevMaintenanceCard.CustomerId;

            if (ModelState.IsValid)
            {
                // The stored type flags are read before ToEntity overwrites the entity, because
                // the branches below compare old and new values.
                var origionQuickMaintenanceType = elevMaintenanceCard.QuickMaintenanceType;
                var origionFreeMaintenanceType = elevMaintenanceCard.FreeMaintenanceType;
                var origionPaidMaintenanceType = elevMaintenanceCard.PaidMaintenanceType;

                // Switching to quick from non-quick creates a new customer the same way Create
                // does. Here the address gets no phone number and no email attribute.
                if (!origionQuickMaintenanceType && model.QuickMaintenanceType)
                {

                    // add new customer user to nopcommerce 
                    var customer = new Customer
                    {
                        Username = $"{model.CustomerFirstName}_{model.CustomerFamilyName}_{CommonHelper.GenerateRandomDigitCode(4)}",
                        Active = true,
                        Email = model.CustomerEmail,
                    };

                    // Inserted first so its Id is available for the password, role mappings and
                    // address link.
                    await _customerService.InsertCustomerAsync(customer);

                    customerId = customer.Id;

                    //a random password of its own for each customer
                    var password = CommonHelper.GenerateRandomDigitCode(20);
                    // Same 20-digit random password as in Create, encrypted and stored with the
                    // Encrypted format.
                    password = _encryptionService.EncryptText(password);

                    //save passwords
                    var customerPassword = new CustomerPassword
                    {
                        CustomerId = customer.Id,
                        PasswordFormat = PasswordFormat.Encrypted,
                        Password = password,
                        CreatedOnUtc = DateTime.UtcNow
                    };

                    await _customerService.InsertCustomerPasswordAsync(customerPassword);


                    // The same two roles as in Create, Registered and maintenance customers, are
                    // mapped to the new account.
                    var registeredRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.RegisteredRoleName);

                    var maintenanceCustomeRole = await _customerService.GetCustomerRoleBySystemNameAsync(IxtetiaDefaults.MaintenanceCustomersRoleName);

                    // Зарегестрированные
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = registeredRole.Id });

                    // Пользователи Ремонтного отдела
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = maintenanceCustomeRole.Id });

                    // create address в нопе
                    var defaultAddress = new Address
                    {
                        Address1 = model.Address1,
                        CreatedOnUtc = customer.CreatedOnUtc,
                    };

                    // The address is inserted and then linked, giving it the Id that the
                    // attributes below are keyed on.
                    await _addressService.InsertAddressAsync(defaultAddress);
                    await _customerService.InsertCustomerAddressAsync(customer, defaultAddress);


                    // Тут записывается  пользователя Имя,Фамилия, GPS
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.Address1Attribute, model.Address1);

                    // These attributes are written on the Address so that
                    // DeleteAllCustomerDataAsync can find them by address Id and type name.
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.CustomerFirstNameAttribute, model.CustomerFirstName);
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.CustomerFamilyNameAttribute, model.CustomerFamilyName);

                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressLatitudeAttribute, model.Latitude);
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressLongitudeAttribute, model.Longitude);

                    // The picture id is kept on the address so that removing this customer later
                    // also removes the picture.
                    await _genericAttributeService.SaveAttributeAsync(defaultAddress, IxtetiaDefaults.AddressHomeEnterancePichAttribute, model.PictureId);
                }


                // удаление клиента в случае если раньше был гостевой, а теперь договорный или разовый
                if (elevMaintenanceCard.CustomerId > 0 && origionQuickMaintenanceType && !model.QuickMaintenanceType)
                {
                    // Leaving the quick type deletes the customer created for it, together with
                    // its addresses, address attributes, picture, role mappings and passwords.
                    // This uses the stored CustomerId, not the local customerId.
                    await DeleteAllCustomerDataAsync(elevMaintenanceCard.CustomerId);
                }


                // Becoming free takes the install contract's customer, while an unchanged flag
                // keeps the current customerId. A missing contract makes .Value throw
                // InvalidOperationException before anything below is saved.
                if (origionFreeMaintenanceType != model.FreeMaintenanceType && model.FreeMaintenanceType) // изменилось с недоговорного на договорное
                {
                    var contract = await _elevContractService.GetElevContractByIdAsync(model.InstallContractId ?? 0);
                    customerId = (contract?.CustomerId).Value;
                }


                // Becoming paid takes the maintenance contract's customer. If free and paid both
                // turn on in one post, this assignment runs last and its customer is kept.
                if (origionPaidMaintenanceType != model.PaidMaintenanceType && model.PaidMaintenanceType) // изменилось с недоговорного на договорное
                {
                    var contract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.MaintenanceContractId ?? 0);
                    customerId = (contract?.CustomerId).Value;
                }


                // ToEntity copies the posted fields onto the loaded entity. CustomerId is then
                // overwritten with the value resolved above.
                elevMaintenanceCard = model.ToEntity(elevMaintenanceCard);
                elevMaintenanceCard.CustomerId = customerId;

                // The maintenance dates are assigned from the model again after mapping, so the
                // saved values are exactly the posted ones.
                elevMaintenanceCard.MaintenanceStartDateUtc = model.MaintenanceStartDateUtc;
                elevMaintenanceCard.MaintenanceEndDateUtc = model.MaintenanceEndDateUtc;

                // Saved once, after all type handling, so the card and its CustomerId change
                // together.
                await _elevMaintenanceCardService.UpdateElevMaintenanceCardAsync(elevMaintenanceCard);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceCard", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceCard"), elevMaintenanceCard.Id), elevMaintenanceCard);

                //update locales
                await UpdateAttributeLocalesAsync(elevMaintenanceCard, model);

                // The success notice is queued before redirecting.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceCardUpdatedSuccessfully"));

                // Save-continue reopens this card's Edit page; plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMaintenanceCard.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(model, elevMaintenanceCard, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes a card and, for quick cards, the customer made for it. An unknown id redirects
        /// to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardDelete))
                return AccessDeniedView();

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(id);
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            // Any exception during deletion is shown as an error notification, and the user is
            // sent back to the card's Edit page.
            try
            {
                // удаление всех данных о гостевом пользователе 
                if (elevMaintenanceCard.QuickMaintenanceType && elevMaintenanceCard.CustomerId > 0)
                {
                    // A quick card's customer was created only for this card, so its data is
                    // deleted first. The card is deleted afterwards. If the customer deletion
                    // throws, the card stays.
                    await DeleteAllCustomerDataAsync(elevMaintenanceCard.CustomerId);
                }


                // The activity log entry below still reads the deleted card's Id from the entity
                // object held in memory.
                await _elevMaintenanceCardService.DeleteElevMaintenanceCardAsync(elevMaintenanceCard);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevMaintenanceCard", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaintenanceCard"), elevMaintenanceCard.Id), elevMaintenanceCard);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceCardDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);

                // Returns to Edit for the same card, which was not removed if the exception came
                // before its deletion.
                return RedirectToAction("Edit", new { id = elevMaintenanceCard.Id });
            }
        }

        
        /// <summary>
        /// Passes only the card id to the report view as its model. No card lookup happens here, so
        /// an unknown id still renders the view.
        /// </summary>
        public virtual async Task<IActionResult> PrintMaintenanceCardReport(int id)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardPrint))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/Report.cshtml", id);
        }

        

        #endregion

        #region Elev maintenance card visits

        /// <summary>
        /// Grid data for one card's visits, guarded by the create-visit permission. An unknown card
        /// id throws ArgumentException instead of returning an empty grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitss(ElevMaintenanceCardVisitsSearchModel searchModel)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardCreateVisit))
                return await AccessDeniedDataTablesJson();

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(searchModel.ElevMaintenanceCardId)
                ?? throw new ArgumentException("No elevMaintenanceCard found with the specified id");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsListModelAsync(searchModel, elevMaintenanceCard);

            return Json(model);
        }

        /// <summary>
        /// Opens the create-visit popup for an existing card. A missing card redirects to the list.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitCreatePopup(int elevMaintenanceCardId)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardCreateVisit))
                return AccessDeniedView();

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardId);
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(new ElevMaintenanceCardVisitsModel(), elevMaintenanceCard, null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Saves a new visit from the popup. On success it renders the popup again with RefreshPage
        /// set; on invalid input it renders the prepared model again.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitCreatePopup(ElevMaintenanceCardVisitsModel model)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardCreateVisit))
                return AccessDeniedView();

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(model.ElevMaintenanceCardId);
            if (elevMaintenanceCard == null)
                return RedirectToAction("ElevMaintenanceCardVisitss");

            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevMaintenanceCardVisits = model.ToEntity<elev_maintenance_card_visits>();

                // A visit date posted in local time is converted to UTC through IDateTimeHelper. A
                // missing date stays null.
                elevMaintenanceCardVisits.VisitDateUtc = model.VisitDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime(model.VisitDateUtc.Value, DateTimeKind.Local);

                // Inserting first gives the visit the Id used by the activity log and the locale
                // records.
                await _elevMaintenanceCardService.InsertElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisits);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMaintenanceCardVisits", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMaintenanceCardVisits"), elevMaintenanceCardVisits.Id), elevMaintenanceCardVisits);

                //locales
                await UpdateLocalesAsync(elevMaintenanceCardVisits, model);

                // RefreshPage is set only after a successful save, so the popup view can tell a
                // completed save from an invalid post.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup.cshtml", model);
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(model, elevMaintenanceCard, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Loads the visit and then its card. If either is missing, the user goes back to the card
        /// list.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitEditPopup(int id)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardEditVisit))
                return AccessDeniedView();

            //try to get a elevMaintenanceCardVisits with the specified id
            var elevMaintenanceCardVisit = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByIdAsync(id);
            if (elevMaintenanceCardVisit == null)
                return RedirectToAction("List");

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(null, elevMaintenanceCard, elevMaintenanceCardVisit, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup.cshtml", model);
        }

        /// <summary>
        /// Popup edit of a visit. It may notify the customer about the technician's signature, then
        /// saves, logs and writes locales.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitEditPopup(ElevMaintenanceCardVisitsModel model)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardEditVisit))
                return AccessDeniedView();

            //try to get a elevMaintenanceCardVisits with the specified id
            var elevMaintenanceCardVisit = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByIdAsync(model.Id);
            if (elevMaintenanceCardVisit == null)
                return RedirectToAction("List");

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The stored technician signature is captured before mapping, so the check below
                // sees both the old and the new value.
                var origionTechnicianSignature = elevMaintenanceCardVisit.TechnicianSignature;

                //fill entity from model
                elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);

                // Same local-to-UTC conversion as on create, with null kept as null.
                elevMaintenanceCardVisit.VisitDateUtc = model.VisitDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime(model.VisitDateUtc.Value, DateTimeKind.Local);

                //notification about technician signature
                if (origionTechnicianSignature == false && model.TechnicianSignature) // т.е. уведомляем только если ранее не было, а тперь есть
                {
                    // The message goes out only when the technician signature changes from false
                    // to true. It is sent before the update is saved, so an exception here leaves
                    // the visit unchanged.
                    await NotifyCustomerThatTechnianSignVisit(elevMaintenanceCardVisit);
                }

                // Persists the mapped visit after any notification.
                await _elevMaintenanceCardService.UpdateElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceCardVisits", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceCardVisits"), elevMaintenanceCardVisit.Id), elevMaintenanceCardVisit);

                //locales
                await UpdateLocalesAsync(elevMaintenanceCardVisit, model);

                // Marks a successful save for the popup view, as in the create popup.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup.cshtml", model);
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(model, elevMaintenanceCard, elevMaintenanceCardVisit, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup.cshtml", model);
        }

        /// <summary>
        /// Full-page visit edit that leads back to the referring page. The Referer header is
        /// filtered through GetLocalReturnUrl and handed to the view through ViewBag.ReturnUrl so
        /// it can be posted back.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitsEditNoPopup(int id)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardEditVisit))
                return AccessDeniedView();

            // An empty or foreign Referer becomes the list URL, so every redirect below has a
            // target on this site.
            var returnUrl = GetLocalReturnUrl(Request.Headers["Referer"].ToString());

            //try to get a elevMaintenanceCardVisits with the specified id
            var elevMaintenanceCardVisit = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByIdAsync(id);
            if (elevMaintenanceCardVisit == null)
                return Redirect(returnUrl);

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);
            if (elevMaintenanceCard == null)
                return Redirect(returnUrl);

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(null, elevMaintenanceCard, elevMaintenanceCardVisit, false);

            ViewBag.ReturnUrl = returnUrl;

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditNoPopup.cshtml", model);
        }

        /// <summary>
        /// Full-page save of a visit. Success or a missing visit or card redirects to the filtered
        /// return URL.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitsEditNoPopup(ElevMaintenanceCardVisitsModel model, string ReturnUrl)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardEditVisit))
                return AccessDeniedView();

            // The posted return URL is filtered again, because a form field can carry any value.
            ReturnUrl = GetLocalReturnUrl(ReturnUrl);

            //try to get a elevMaintenanceCardVisits with the specified id
            var elevMaintenanceCardVisit = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByIdAsync(model.Id);

            if (elevMaintenanceCardVisit == null)
                return Redirect(ReturnUrl);

            //try to get a elevMaintenanceCard with the specified id
            var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);

            if (elevMaintenanceCard == null)
                return Redirect(ReturnUrl);

            if (ModelState.IsValid)
            {
                // Comparing with true turns any other value into false. The value is read before
                // the entity is overwritten.
                bool origioncustomerSignature = elevMaintenanceCardVisit.CustomerSignature == true;

                //fill entity from model
                elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);

                // Here the update is saved before any message is sent, unlike the popup edit.
                await _elevMaintenanceCardService.UpdateElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

                // notification about customer visit
                if (origioncustomerSignature == false && model.CustomerSignature) // т.е. уведомляем только если ранее не было, а теперь есть
                {
                    // On the first customer signature, members of the owner, contracts and
                    // maintenance roles are notified in that order, and then the card's customer
                    // is thanked. An exception in any step skips the later ones, the activity log
                    // and the locales.
                    await NotifyOwnerGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit);
                    await NotifyContractGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit);
                    await NotifyMaintenanceGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit);

                    await NotifyCustomerThanksForSignVisit(elevMaintenanceCardVisit);
                }

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMaintenanceCardVisits", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMaintenanceCardVisits"), elevMaintenanceCardVisit.Id), elevMaintenanceCardVisit);

                //locales
                await UpdateLocalesAsync(elevMaintenanceCardVisit, model);

                // Success returns to the filtered URL rather than rendering the view.
                return Redirect(ReturnUrl);
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(null, elevMaintenanceCard, elevMaintenanceCardVisit, false);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditNoPopup.cshtml", model);
        }

        /// <summary>
        /// Deletes one visit for the grid, guarded by the delete-visit permission. An unknown id
        /// throws ArgumentException.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitsDelete(int id)
        {
            //permission validation
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractCardDeleteVisit))
                return AccessDeniedView();

            //try to get a elevMaintenanceCardVisits with the specified id
            var elevMaintenanceCardVisit = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByIdAsync(id)
                ?? throw new ArgumentException("No elevMaintenanceCardVisit found with the specified id");

            // The visit is deleted before logging. The log message uses the Id still held by the
            // entity object.
            await _elevMaintenanceCardService.DeleteElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMaintenanceCardVisits", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaintenanceCardVisits"), elevMaintenanceCardVisit.Id), elevMaintenanceCardVisit);

            // Answers the grid's post with an empty JSON result, since the grid only needs to know
            // the call succeeded.
            return new NullJsonResult();
        }

        #endregion
    }
}
