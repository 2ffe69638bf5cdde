/*
 * Serves the admin pages for contract extension values and their installments. For the parent
 * records it covers list, create, edit and delete; for installments it covers a JSON grid, popup
 * create and edit forms, JSON delete and a dropdown feed. All actions except Index and the
 * dropdown feed first check a permission from SupportRequestsPermissionProvider. A failed check
 * returns either an access-denied view or DataTables-style JSON. Posted models are mapped to
 * entities with ToEntity, stored through the two services, recorded in the activity log, and then
 * given per-language values through the localized entity service. Installment saves derive Payment
 * from the parent's TotalWithTax, so the parent record is loaded before an installment is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Messages;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Mvc;
using ElevReports;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core;
using Nop.Web.Framework.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Admin controller whose AccessDeniedView and AccessDeniedDataTablesJson helpers come from
    /// BaseAdminController, since they are called here without being defined.
    /// </summary>
    public class ElevContractExtensionValueController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list, edit and popup models, so view-model shaping stays out of the
        /// actions.
        /// </summary>
        private readonly IElevContractExtensionValueModelFactory _elevContractExtensionValueModelFactory;
        /// <summary>
        /// Reads and writes the parent contract extension value records.
        /// </summary>
        private readonly IElevContractExtensionValueService _elevContractExtensionValueService;
        /// <summary>
        /// Reads and writes the installment rows that belong to a parent record through
        /// ElevContractExtensionValueId.
        /// </summary>
        private readonly IElevContractExtensionValueInstallmentsService _elevContractExtensionValueInstallmentsService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion


        #region Ctor

        /// <summary>
        /// Every dependency arrives by constructor injection and is stored unchanged. The
        /// controller keeps no other state, so each action works only from its arguments and these
        /// services.
        /// </summary>
        public ElevContractExtensionValueController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevContractExtensionValueModelFactory elevContractExtensionValueModelFactory,
            IElevContractExtensionValueInstallmentsService elevContractExtensionValueInstallmentsService,
            IElevContractExtensionValueService elevContractExtensionValueService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevContractExtensionValueModelFactory = elevContractExtensionValueModelFactory;
            _elevContractExtensionValueService = elevContractExtensionValueService;
            _elevContractExtensionValueInstallmentsService = elevContractExtensionValueInstallmentsService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }  
        #endregion

        #region Utilities

        /// <summary>
        /// Saves per-language Name, Description and WrittenPrice with one SaveLocalizedValueAsync
        /// call per property for each entry in model.Locales. An empty Locales list writes nothing.
        /// Callers run it only after the insert or update, so the entity already has its database
        /// Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_contractextension_value elevContractExtensionValue, ElevContractExtensionValueModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValue,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValue,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValue,
                    x => x.WrittenPrice,
                    localized.WrittenPrice,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Installment counterpart of UpdateAttributeLocalesAsync. It stores only Name and
        /// PaymentCondition for each language entry, and an empty Locales list writes nothing.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments, ElevContractExtensionValueInstallmentsModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValueInstallments,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevContractExtensionValueInstallments,
                    x => x.PaymentCondition,
                    localized.PaymentCondition,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The bare controller URL goes straight to the grid page, with no permission check of its
        /// own; List does the check.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the grid page from an empty search model. Row data is returned as JSON by
        /// ElevContractExtensionValueList under the same permission.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueSearchModelAsync(new ElevContractExtensionValueSearchModel());
            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/List.cshtml", model);
        }

        /// <summary>
        /// AJAX data endpoint. A denied request gets DataTables-shaped JSON rather than an HTML
        /// view because the caller parses JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueList(ElevContractExtensionValueSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// GET form for a new record. The factory receives a fresh model, no entity and false for
        /// its last flag.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(new ElevContractExtensionValueModel(), null, false);
            
            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the submitted form has a
        /// field named save-continue, and to false otherwise. This lets one action serve both the
        /// Save and the Save-and-continue buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevContractExtensionValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueCreate))
                return AccessDeniedView();
            
            // When validation fails, nothing is saved. The posted model goes back through the
            // factory with the flag set to true, and the Create view is shown again.
            if (ModelState.IsValid)
            {
                var elevContractExtensionValue = model.ToEntity<elev_contractextension_value>();
                // The insert must come before logging and locales. Both use
                // elevContractExtensionValue.Id, which is 0 on a new entity until the repository
                // insert assigns it.
                await _elevContractExtensionValueService.InsertElevContractExtensionValueAsync(elevContractExtensionValue);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevContractExtensionValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevContractExtensionValue"), elevContractExtensionValue.Id), elevContractExtensionValue);
                // Locales are written only after the main row exists and has been logged. A
                // failure here leaves the row saved without translations.
                await UpdateAttributeLocalesAsync(elevContractExtensionValue, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractExtensionValueCreatedSuccessfully"));

                // With continueEditing, a new record with Id 42 goes to Edit?id=42; otherwise the
                // browser goes back to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevContractExtensionValue.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(model, null, true);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id redirects to List instead of returning an error page. The factory receives
        /// a null model and the loaded entity, so the form is filled from stored data.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueEdit))
                return AccessDeniedView();

            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(id);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");      

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(null, elevContractExtensionValue, false);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this POST action match only when the form contains a save or
        /// save-continue field. Any other submit button on the edit form has to be handled by
        /// another action.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevContractExtensionValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueEdit))
                return AccessDeniedView();

            // The record is loaded before validation, so an Id with no stored row redirects to
            // List even when the form is valid.
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(model.Id);
            
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the already loaded entity instead of building a new
                // one, and the update then writes that instance.
                elevContractExtensionValue = model.ToEntity(elevContractExtensionValue);
                await _elevContractExtensionValueService.UpdateElevContractExtensionValueAsync(elevContractExtensionValue);

                await _customerActivityService.InsertActivityAsync("EditElevContractExtensionValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContractExtensionValue"), elevContractExtensionValue.Id), elevContractExtensionValue);
                await UpdateAttributeLocalesAsync(elevContractExtensionValue, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractExtensionValueUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new {id = elevContractExtensionValue.Id}) : RedirectToAction("List");
            }

            // When validation fails, the factory gets both the posted model and the stored entity,
            // with the flag set to true, before the Edit view is shown again.
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueModelAsync(model, elevContractExtensionValue, true);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/Edit.cshtml", model);
        }

        /// <summary>
        /// POST only, so a plain link cannot trigger a delete. An unknown id just returns to List.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValueDelete))
                return AccessDeniedView();

            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(id);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            // The try covers the delete, the activity log and the notification. Any exception,
            // even one raised by logging after the row is already gone, shows an error
            // notification and returns to Edit for the same Id. If the row no longer exists, Edit
            // then redirects to List.
            try
            {
                await _elevContractExtensionValueService.DeleteElevContractExtensionValueAsync(elevContractExtensionValue);
                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevContractExtensionValue", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContractExtensionValue"), elevContractExtensionValue.Id), elevContractExtensionValue);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevContractExtensionValueDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevContractExtensionValue.Id });
            }
        }
        /// <summary>
        /// JSON rows for the installments grid of one parent, gated by the
        /// ManageContractExtensionValuePaymentCreate permission. An unknown parent Id throws
        /// ArgumentException instead of returning an empty grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentss(ElevContractExtensionValueInstallmentsSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValuePaymentCreate))
                return await AccessDeniedDataTablesJson();

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(searchModel.ElevContractExtensionValueId)
                ?? throw new ArgumentException("No elevContractExtensionValue found with the specified id");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsListModelAsync(searchModel, elevContractExtensionValue);

            return Json(model);
        }

        /// <summary>
        /// GET create popup. The parent must exist; the factory receives a new model, the parent
        /// and no installment.
        /// </summary>
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsCreatePopup(int elevContractExtensionValueId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValuePaymentCreate))
                return AccessDeniedView();

            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueId);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(
                new ElevContractExtensionValueInstallmentsModel(), elevContractExtensionValue, null, false);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/ElevContractExtensionValueInstallmentsCreatePopup.cshtml", model);
        }

        /// <summary>
        /// POST create popup. The parent named in the form is checked first, and a missing parent
        /// redirects to List.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsCreatePopup(ElevContractExtensionValueInstallmentsModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValuePaymentCreate))
                return AccessDeniedView();

            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(model.ElevContractExtensionValueId);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                var elevContractExtensionValueInstallments = model.ToEntity<elev_contractextension_value_installments>();
                // Reloads the parent by the installment's ElevContractExtensionValueId to read its
                // nullable TotalWithTax, which is used to derive Payment.
                var elevContractExtensionValueTotalWithTax = (await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueInstallments.ElevContractExtensionValueId)).TotalWithTax;
                if (elevContractExtensionValueTotalWithTax != null)
                {
                    var elevContractExtensionValueTotalWithTaxDecimal = (decimal)elevContractExtensionValueTotalWithTax;
                    // PaymentPercentage is a plain multiplier and is not divided by 100:
                    // TotalWithTax 1200 and PaymentPercentage 0.25 give a Payment of 300. When
                    // TotalWithTax is null, Payment keeps whatever ToEntity mapped from the form.
                    elevContractExtensionValueInstallments.Payment = elevContractExtensionValueTotalWithTaxDecimal * elevContractExtensionValueInstallments.PaymentPercentage;
                }


                // Insert comes before the activity log and locales because both need the Id
                // assigned by the insert.
                await _elevContractExtensionValueInstallmentsService.InsertElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevContractExtensionValueInstallments", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevContractExtensionValueInstallments"), elevContractExtensionValueInstallments.Id), elevContractExtensionValueInstallments);

                await UpdateLocalesAsync(elevContractExtensionValueInstallments, model);

                // RefreshPage is set only on the success path. The same popup view is returned
                // with the posted model as it came in, rather than a redirect.
                ViewBag.RefreshPage = true;

                return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/ElevContractExtensionValueInstallmentsCreatePopup.cshtml", model);
            }

            // When validation fails, the posted model is prepared again with the flag set to true,
            // and the popup shows its errors.
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(model, elevContractExtensionValue, null, true);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/ElevContractExtensionValueInstallmentsCreatePopup.cshtml", model);
        }

        /// <summary>
        /// GET edit popup. A missing installment or a missing parent both redirect to List, and the
        /// factory receives the parent and the installment with a null model.
        /// </summary>
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValuePaymentEdit))
                return AccessDeniedView();

            //try to get an installment with the specified id
            var elevContractExtensionValueInstallments = await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(id);
            if (elevContractExtensionValueInstallments == null)
                return RedirectToAction("List");

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueInstallments.ElevContractExtensionValueId);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(null, elevContractExtensionValue, elevContractExtensionValueInstallments, false);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/ElevContractExtensionValueInstallmentsEditPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsEditPopup(ElevContractExtensionValueInstallmentsModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValuePaymentEdit))
                return AccessDeniedView();

            //try to get an installment with the specified id
            var elevContractExtensionValueInstallments = await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(model.Id);
            if (elevContractExtensionValueInstallments == null)
                return RedirectToAction("List");

            //try to get a contract extension value with the specified id
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueInstallments.ElevContractExtensionValueId);
            if (elevContractExtensionValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the form onto the loaded installment. The following block recomputes
                // Payment just as in create, so a posted Payment is overwritten whenever the
                // parent has a TotalWithTax.
                elevContractExtensionValueInstallments = model.ToEntity(elevContractExtensionValueInstallments);
                var elevContractExtensionValueTotalWithTax = (await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueInstallments.ElevContractExtensionValueId)).TotalWithTax;
                if (elevContractExtensionValueTotalWithTax != null)
                {
                    var elevContractExtensionValueTotalWithTaxDecimal = (decimal)elevContractExtensionValueTotalWithTax;
                    elevContractExtensionValueInstallments.Payment = elevContractExtensionValueTotalWithTaxDecimal * elevContractExtensionValueInstallments.PaymentPercentage;
                }
                await _elevContractExtensionValueInstallmentsService.UpdateElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);
                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevContractExtensionValueInstallments", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContractExtensionValueInstallments"), elevContractExtensionValueInstallments.Id), elevContractExtensionValueInstallments);

                await UpdateLocalesAsync(elevContractExtensionValueInstallments, model);
                // As in create, success returns the same popup with RefreshPage set and no further
                // model preparation.
                ViewBag.RefreshPage = true;

                return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/ElevContractExtensionValueInstallmentsEditPopup.cshtml", model);
            }

            // When validation fails, the factory gets the posted model, the parent and the stored
            // installment, with the flag set to true.
            model = await _elevContractExtensionValueModelFactory.PrepareElevContractExtensionValueInstallmentsModelAsync(model, elevContractExtensionValue, elevContractExtensionValueInstallments, true);

            return View(@"~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevContractExtensionValue/ElevContractExtensionValueInstallmentsEditPopup.cshtml", model);
        }

        /// <summary>
        /// AJAX delete for one installment that returns an empty JSON result. An unknown id throws
        /// ArgumentException. There is no try/catch, so a failing delete or log call propagates to
        /// the caller.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevContractExtensionValueInstallmentsDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageContractExtensionValuePaymentDelete))
                return AccessDeniedView();

            //try to get an installment with the specified id
            var elevContractExtensionValueInstallments = await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(id)
                ?? throw new ArgumentException("No elevContractExtensionValueInstallments found with the specified id");

            await _elevContractExtensionValueInstallmentsService.DeleteElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevContractExtensionValueInstallments", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContractExtensionValueInstallments"), elevContractExtensionValueInstallments.Id), elevContractExtensionValueInstallments);

            return new NullJsonResult();
        }

        /// <summary>
        /// Dropdown feed of a parent's installments. It has no permission check. A null or empty id
        /// throws ArgumentNullException, and a non-numeric id makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public virtual async Task<IActionResult> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueId(string elevContractExtensionValueId, bool? addSelectStateItem, bool? addAsterisk)
        {
            if (string.IsNullOrEmpty(elevContractExtensionValueId))
                throw new ArgumentNullException(nameof(elevContractExtensionValueId));
            
            var elevContractExtensionValue = await _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(Convert.ToInt32(elevContractExtensionValueId));
            // An id that matches no parent yields an empty list rather than an error. The
            // placeholder rules below then decide what gets returned.
            var elevContractExtensionValueInstallmentss = elevContractExtensionValue != null ?
                (await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(elevContractExtensionValue.Id)).ToList() : 
                new List<elev_contractextension_value_installments>();
            // Each option's name is the installment's PaymentCondition, not its Name. Inserted
            // placeholders must keep the same property names, order and types (int id, string
            // name) to be the same anonymous type, or Insert would not compile.
            var result = (from s in elevContractExtensionValueInstallmentss
                         select new { id = s.Id, name = s.PaymentCondition}).ToList();

            // addAsterisk true overrides every other option: two installments a and b give [*, a,
            // b], with "*" at id 0.
            if (addAsterisk == true)
            {
                //asterisk
                result.Insert(0, new { id = 0, name = "*" });
            }
            else
            {
                // With no parent the list is empty, so the result is a single placeholder: the
                // SelectState text when addSelectStateItem is true, and the Other text otherwise.
                if (elevContractExtensionValue == null)
                {
                    if (addSelectStateItem == true)
                    {
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                    }
                    else
                    {
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                    }
                }
                else
                {
                    // When the parent exists but has no installments, the result is a single Other
                    // entry at id 0, whatever addSelectStateItem says.
                    if (!result.Any())
                    {
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                    }
                    else
                    {
                        // When installments exist, a placeholder is added only if
                        // addSelectStateItem is true, giving [SelectState, a, b]. Otherwise only
                        // the installments are returned.
                        if (addSelectStateItem == true)
                        {
                            result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                        }
                    }
                }
            }

            // The anonymous objects serialize with lowercase id and name keys, and every
            // placeholder uses id 0.
            return Json(result);
        }
        #endregion
    }
}
