/*
 * Admin pages for listing, creating, editing and deleting maintenance entries. Every action first
 * checks the ManageGeneralEnteries permission, then hands loading and saving to the maintenance
 * service and builds its view models through the model factory. A successful save logs an
 * activity, stores the per-language Name, Description and Body values, shows a success
 * notification and redirects. Create and Edit convert the entered start date from the current
 * user's time zone to UTC before saving. When validation fails, the posted model goes back through
 * the factory and the same form is shown again.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class GalmeRenMaintenanceController : BaseAdminController
    {
        /// <summary>
        /// Injected dependencies, set once in the constructor and never reassigned, since every
        /// field is readonly.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IGalmeRenMaintenanceModelFactory _elevgalmeRenMaintenanceModelFactory;
        private readonly IGalmeRenMaintenanceService _galmeRenMaintenanceService;
        private readonly IDateTimeHelper _dateTimeHelper;
        #region Ctor

        public GalmeRenMaintenanceController(
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IGalmeRenMaintenanceModelFactory elevgalmeRenMaintenanceModelFactory,
            IGalmeRenMaintenanceService galmeRenMaintenanceService
            )
        {
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevgalmeRenMaintenanceModelFactory = elevgalmeRenMaintenanceModelFactory;
            _galmeRenMaintenanceService = galmeRenMaintenanceService;
        }

        #endregion



        /// <summary>
        /// Writes one localized Name, Description and Body value for each entry in model.Locales,
        /// keyed by that entry's LanguageId. With an empty Locales list nothing is written. Both
        /// POST actions call it only after the entity has been inserted or updated.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_maintenance galmeRenMaintenance,
            GalmeRenMaintenanceModel model)
        {
            foreach (var localized in model.Locales)
            {
                // Each call stores the value for a single property and language, so a model with
                // two locales makes six calls in all.
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenMaintenance,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenMaintenance,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenMaintenance,
                    x => x.Body,
                    localized.Body,
                    localized.LanguageId);

            }
        }

        #region Methods
        /// <summary>
        /// Returns the grid page with an empty search model prepared by the factory. The rows
        /// arrive later from the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (! await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevgalmeRenMaintenanceModelFactory.PrepareGalmeRenMaintenanceSearchModelAsync(new GalmeRenMaintenanceSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenMaintenance/List.cshtml", model);
        }

        /// <summary>
        /// Serves the grid's data request as JSON. A denied request gets a DataTables-style JSON
        /// error rather than an HTML page, so the grid script can still read the response.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(GalmeRenMaintenanceSearchModel searchModel)
        {
            if (! await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevgalmeRenMaintenanceModelFactory.PrepareGalmeRenMaintenanceListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows an empty create form. Passing null as the entity tells the factory there is no
        /// stored record to copy from.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (! await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevgalmeRenMaintenanceModelFactory.PrepareGalmeRenMaintenanceModelAsync(new GalmeRenMaintenanceModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenMaintenance/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the "save-continue" button
        /// posted the form, which picks the Edit redirect instead of the List redirect.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenMaintenanceModel model, bool continueEditing)
        {
            if (! await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // AutoMapper builds a new entity from the posted model, so Id is still unset until
                // the insert below.
                var galmeRenMaintenance = model.ToEntity<galmeren_maintenance>();

                var dateTime = model.MaintenanceStartDateUtc;
                // The posted start date is read as a time in the current user's zone and converted
                // to UTC; for example, 10:00 entered in a UTC+2 zone is stored as 08:00. A null
                // date stays null. This line runs after ToEntity so the converted value replaces
                // the one the mapper copied.
                galmeRenMaintenance.MaintenanceStartDateUtc = (model.MaintenanceStartDateUtc == null ? null : _dateTimeHelper.ConvertToUtcTime((DateTime)dateTime, await _dateTimeHelper.GetCurrentTimeZoneAsync())); ;

                // After this call galmeRenMaintenance.Id holds the new key, which the activity log
                // message, the locale save and the "save-continue" redirect all rely on.
                await _galmeRenMaintenanceService.InsertGalmeRenMaintenanceAsync(galmeRenMaintenance);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenMaintenance",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenMaintenance"), galmeRenMaintenance.Id), galmeRenMaintenance);

                // Localized values are saved only after the insert, because the entity needs the
                // Id assigned by InsertGalmeRenMaintenanceAsync to key its locale rows.
                await UpdateAttributeLocalesAsync(galmeRenMaintenance, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenMaintenanceCreatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenMaintenance.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenMaintenanceModelFactory.PrepareGalmeRenMaintenanceModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenMaintenance/Create.cshtml", model);
        }

        /// <summary>
        /// A missing or unknown id sends the user back to the list instead of showing an error
        /// page. The showtour parameter is accepted but not read here.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a attribute with the specified id
            var galmeRenMaintenance = await _galmeRenMaintenanceService.GetGalmeRenMaintenanceByIdAsync(id);
            if (galmeRenMaintenance == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevgalmeRenMaintenanceModelFactory.PrepareGalmeRenMaintenanceModelAsync(null, galmeRenMaintenance);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenMaintenance/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action match only posts from the "save" or "save-continue"
        /// buttons.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenMaintenanceModel model, bool continueEditing)
        {
            if (! await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a attribute with the specified id
            var galmeRenMaintenance = await _galmeRenMaintenanceService.GetGalmeRenMaintenanceByIdAsync(model.Id);
            if (galmeRenMaintenance == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity rather than a new one, so its Id
                // and any fields the mapper leaves alone are kept.
                galmeRenMaintenance = model.ToEntity(galmeRenMaintenance);

                var dateTime = model.MaintenanceStartDateUtc;
                // Same time-zone conversion as in Create, and likewise placed after the mapping so
                // the converted value is the one that gets saved.
                galmeRenMaintenance.MaintenanceStartDateUtc = (model.MaintenanceStartDateUtc == null ? null: _dateTimeHelper.ConvertToUtcTime((DateTime) dateTime, await _dateTimeHelper.GetCurrentTimeZoneAsync()));

                await _galmeRenMaintenanceService.UpdateGalmeRenMaintenanceAsync(galmeRenMaintenance);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenMaintenance",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenMaintenance"), galmeRenMaintenance.Id), galmeRenMaintenance);

                await UpdateAttributeLocalesAsync(galmeRenMaintenance, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenMaintenanceUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = galmeRenMaintenance.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevgalmeRenMaintenanceModelFactory.PrepareGalmeRenMaintenanceModelAsync(model, galmeRenMaintenance, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenMaintenance/Edit.cshtml", model);
        }

        /// <summary>
        /// Accepts POST only, so a plain link to this URL cannot delete an entry.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (! await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a maintenance entry with the specified id
            var galmeRenMaintenance = await _galmeRenMaintenanceService.GetGalmeRenMaintenanceByIdAsync(id);
            if (galmeRenMaintenance == null)
                return RedirectToAction("List");

            try
            {
                // The entity object stays in memory after the delete, so its Id can still be used
                // for the log message below.
                await _galmeRenMaintenanceService.DeleteGalmeRenMaintenanceAsync(galmeRenMaintenance);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenMaintenance",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenMaintenance"), galmeRenMaintenance.Id), galmeRenMaintenance);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenMaintenanceDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // Any exception from the delete or the logging steps after it is shown as an error
                // notification. The user then returns to the same entry's edit page instead of the
                // list.
                await _notificationService.ErrorNotificationAsync(exc);

                return RedirectToAction("Edit", new { id = galmeRenMaintenance.Id });
            }
        }
        #endregion
    }
}
