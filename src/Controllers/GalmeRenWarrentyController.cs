/*
 * Gives administrators list, create, edit and delete pages for warranty records, and each action
 * first checks the ManageGeneralEnteries permission. GET actions have the model factory build a
 * model and render a plugin view. Create and Edit POSTs map the form model onto an entity, turn
 * the entered start date into UTC and derive two end dates from it, then save through the warranty
 * service. After saving they write an activity-log entry, store the per-language Name, Description
 * and Body, and redirect. Edit recomputes the dates only when the current customer is an
 * administrator.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Inherits AccessDeniedView and AccessDeniedDataTablesJson from BaseAdminController, so a
    /// denied request gets a page or a grid-friendly JSON reply to match the action.
    /// </summary>
    public class GalmeRenWarrentyController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Builds the search, list and edit models that the views and the grid use.
        /// </summary>
        private readonly IGalmeRenWarrentyModelFactory _elevgalmeRenWarrentyModelFactory;
        private readonly IGalmeRenWarrentyService _galmeRenWarrentyService;
        /// <summary>
        /// Converts dates between the current user's time zone and UTC before they are stored.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Used with _customerService in Edit to decide whether the current customer may change the
        /// warranty dates.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ICustomerService _customerService;
        #endregion

        #region Ctor

        public GalmeRenWarrentyController(ICustomerService customerService,
            IWorkContext workContext,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IGalmeRenWarrentyModelFactory elevgalmeRenWarrentyModelFactory,
            IGalmeRenWarrentyService galmeRenWarrentyService)
        {
            _customerService = customerService;
            _workContext = workContext;
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevgalmeRenWarrentyModelFactory = elevgalmeRenWarrentyModelFactory;
            _galmeRenWarrentyService = galmeRenWarrentyService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Writes one localized Name, Description and Body for each entry in model.Locales, keyed
        /// by that entry's LanguageId. An empty Locales list saves nothing. Both callers run it
        /// after the entity is inserted or updated, so the entity already has the Id that the
        /// localized values are tied to.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_warrenty galmeRenWarrenty, GalmeRenWarrentyModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenWarrenty,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenWarrenty,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenWarrenty,
                    x => x.Body,
                    localized.Body,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Renders the list page around an empty search model; the factory fills it with defaults
        /// and the grid then loads its rows through the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevgalmeRenWarrentyModelFactory
                .PrepareGalmeRenWarrentySearchModelAsync(new GalmeRenWarrentySearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenWarrenty/List.cshtml", model);
        }

        /// <summary>
        /// Serves the grid's data request, returning the prepared list model as JSON rather than a
        /// view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(GalmeRenWarrentySearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevgalmeRenWarrentyModelFactory.PrepareGalmeRenWarrentyListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passes a null entity so the factory prepares a blank model for a new warranty.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevgalmeRenWarrentyModelFactory.PrepareGalmeRenWarrentyModelAsync(new GalmeRenWarrentyModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenWarrenty/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was sent with the
        /// "save-continue" button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenWarrentyModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Copies the form fields onto a new entity; the three date fields are then
                // overwritten below with UTC values.
                var galmeRenWarrenty = model.ToEntity<galmeren_warrenty>();

                // The entered start date is taken as local time in the user's time zone. A null
                // start leaves all three dates null.
                galmeRenWarrenty.WarrentyStartDateUtc = model.WarrentyStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // The years are added in local time before conversion, and one day is added after
                // it. With a 2-year term and a local start on the 10th, the local date becomes the
                // 10th two years later, is converted to UTC and then moved on to the 11th.
                galmeRenWarrenty.WarrentyMachineEndDateUtc = model.WarrentyStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value.AddYears(model.WarrentyOnMachineYears), await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
                // Same steps as the machine end date but in months, and AddMonths clamps to the
                // month's end: a start on the 31st plus one month in a 30-day month lands on the
                // 30th before the day is added.
                galmeRenWarrenty.WarrentyOtherPartsEndDateUtc = model.WarrentyStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value.AddMonths(model.WarrentyOnOtherPartsMonths), await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

                // The insert must come first, because the log message and the localized values
                // below use the Id it assigns.
                await _galmeRenWarrentyService.InsertGalmeRenWarrentyAsync(galmeRenWarrenty);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenWarrenty", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenWarrenty"), galmeRenWarrenty.Id), galmeRenWarrenty);

                await UpdateAttributeLocalesAsync(galmeRenWarrenty, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenWarrentyCreatedSuccessfully"));

                // Save-and-continue reopens the new record for editing; a plain save returns to
                // the list.
                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenWarrenty.Id }) : RedirectToAction("List");
            }

            //prepare model

            model = await _elevgalmeRenWarrentyModelFactory.PrepareGalmeRenWarrentyModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenWarrenty/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id sends the user back to the list rather than showing an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var galmeRenWarrenty = await _galmeRenWarrentyService.GetGalmeRenWarrentyByIdAsync(id);
            if (galmeRenWarrenty == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevgalmeRenWarrentyModelFactory.PrepareGalmeRenWarrentyModelAsync(null, galmeRenWarrenty);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenWarrenty/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts made with the "save" or "save-continue"
        /// button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenWarrentyModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a warranty with the specified id
            var galmeRenWarrenty = await _galmeRenWarrentyService.GetGalmeRenWarrentyByIdAsync(model.Id);
            // A record that no longer exists sends the user back to the list without saving.
            if (galmeRenWarrenty == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity, so fields the model does not map
                // keep their stored values.
                galmeRenWarrenty = model.ToEntity(galmeRenWarrenty);

                //only administrators may change the warranty dates
                var cr = await _workContext.GetCurrentCustomerAsync();

                // For non-administrators this block is skipped, so the three dates are not
                // recomputed from the start date here.
                if (await _customerService.IsAdminAsync(cr, true))
                {
                    galmeRenWarrenty.WarrentyStartDateUtc = model.WarrentyStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                    galmeRenWarrenty.WarrentyMachineEndDateUtc = model.WarrentyStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value.AddYears(model.WarrentyOnMachineYears), await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
                    galmeRenWarrenty.WarrentyOtherPartsEndDateUtc = model.WarrentyStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value.AddMonths(model.WarrentyOnOtherPartsMonths), await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
                }
                // Persists the merged entity before logging and saving the localized values, which
                // mirrors the order in Create.
                await _galmeRenWarrentyService.UpdateGalmeRenWarrentyAsync(galmeRenWarrenty);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenWarrenty", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenWarrenty"), galmeRenWarrenty.Id), galmeRenWarrenty);

                await UpdateAttributeLocalesAsync(galmeRenWarrenty, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenWarrentyUpdatedSuccessfully"));

                // Redirects after the save so that refreshing the page does not resubmit the form.
                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenWarrenty.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenWarrentyModelFactory.PrepareGalmeRenWarrentyModelAsync(model, galmeRenWarrenty, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenWarrenty/Edit.cshtml", model);
        }

        /// <summary>
        /// Only answers POST requests, so a plain link cannot delete a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var galmeRenWarrenty = await _galmeRenWarrentyService.GetGalmeRenWarrentyByIdAsync(id);
            if (galmeRenWarrenty == null)
                return RedirectToAction("List");

            // An exception from the delete, the log entry or the notification lands in the catch
            // block, and the user is not sent to the list.
            try
            {
                await _galmeRenWarrentyService.DeleteGalmeRenWarrentyAsync(galmeRenWarrenty);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenWarrenty", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenWarrenty"), galmeRenWarrenty.Id), galmeRenWarrenty);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenWarrentyDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // Shows the exception as an error notification, then reopens the edit page of the
                // record that could not be deleted.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = galmeRenWarrenty.Id });
            }
        }


        #endregion


    }
}
