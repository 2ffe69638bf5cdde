/*
 * Admin back-office controller for galmeren_install records: listing, creating, editing and
 * deleting them. Every action first checks the ManageGeneralEnteries permission and stops with an
 * access-denied result if it fails. Create and Edit map the posted model onto an entity and
 * convert the install dates from the current user's time zone to UTC. They then save through the
 * service, write an activity-log entry, store per-language Name/Description/Body values, and
 * redirect. When validation fails, the model factory re-prepares the posted model and the same
 * form view is shown again. Views are addressed by full plugin paths, not by convention lookup.
 */
using System;
using System.Threading.Tasks;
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

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{

    /// <summary>
    /// Inherits the admin base controller, which supplies AccessDeniedView and
    /// AccessDeniedDataTablesJson, used for rejected requests.
    /// </summary>
    public class GalmeRenInstallController : BaseAdminController
    {
        #region Fields

        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Builds the search, list and edit models; the entity service below does the persistence.
        /// </summary>
        private readonly IGalmeRenInstallModelFactory _elevgalmeRenInstallModelFactory;
        private readonly IGalmeRenInstallService _galmeRenInstallService;


        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators arrive through dependency injection and are only stored here.
        /// </summary>
        public GalmeRenInstallController(IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IGalmeRenInstallModelFactory elevgalmeRenInstallModelFactory,
            IGalmeRenInstallService galmeRenInstallService)
        {
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevgalmeRenInstallModelFactory = elevgalmeRenInstallModelFactory;
            _galmeRenInstallService = galmeRenInstallService;
        }

        #endregion

        #region org

        /// <summary>
        /// For each posted locale, saves the Name, Description and Body translations against the
        /// given entity and language. The entity must already be saved, because localized values
        /// are keyed by its Id. An empty Locales collection saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_install galmeRenInstall, GalmeRenInstallModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenInstall,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenInstall,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenInstall,
                    x => x.Body,
                    localized.Body,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods



        //list
        public virtual async Task<IActionResult> List()
        {
            // GET list page: an unauthorized user gets the access-denied page, not JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            // An empty search model is prepared, so the page opens with default filters and
            // paging; the grid rows are fetched by the POST overload.
            var model = await _elevgalmeRenInstallModelFactory.PrepareGalmeRenInstallSearchModelAsync(new GalmeRenInstallSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenInstall/List.cshtml", model);
        }


        /// <summary>
        /// Called by the grid's data request, so refusal is returned as grid-shaped JSON, not an
        /// HTML page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(GalmeRenInstallSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevgalmeRenInstallModelFactory.PrepareGalmeRenInstallListModelAsync(searchModel);

            return Json(model);


        }
        //create
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            // A null entity tells the factory that this is a new record, with no stored values to
            // load.
            var model = await _elevgalmeRenInstallModelFactory.PrepareGalmeRenInstallModelAsync(new GalmeRenInstallModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenInstall/Create.cshtml", model);

        }

        /// <summary>
        /// continueEditing becomes true when the submitted button is named "save-continue", so the
        /// user lands on the Edit page instead of the list.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenInstallModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Creates a new entity from the model's mapped properties; the date fields are
                // overwritten just below.
                var galmereninstall = model.ToEntity<galmeren_install>();
                galmereninstall.InstallStartDateUtc = model.InstallStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.InstallStartDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // The end date is converted to UTC and then moved forward one day, so the whole
                // chosen local day is covered. For example, local midnight of day D in a UTC+2
                // zone becomes D−1 22:00 UTC, and after AddDays(1) it becomes D 22:00 UTC. A null
                // date stays null.
                galmereninstall.InstallEndDateUtc = model.InstallEndDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.InstallEndDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

                // Inserted first so the entity has an Id for the log message and for the localized
                // values saved after it.
                await _galmeRenInstallService.InsertGalmeRenInstallAsync(galmereninstall);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenInstall",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenInstall"), galmereninstall.Id), galmereninstall);

                await UpdateAttributeLocalesAsync(galmereninstall, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenInstallCreatedSuccessfully"));

                // Plain "save" returns to the list; "save-continue" opens the new record's Edit
                // page.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = galmereninstall.Id });
            }

            //prepare model
            model = await _elevgalmeRenInstallModelFactory.PrepareGalmeRenInstallModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenInstall/Create.cshtml", model);
        }

        #endregion

        //edit
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // An unknown id sends the user back to the list, not to an error page.
            var galmereninstall = await _galmeRenInstallService.GetGalmeRenInstallByIdAsync(id);
            if (galmereninstall == null)
                return RedirectToAction("List");

            // A null model makes the factory build a fresh model from the stored entity.
            var model = await _elevgalmeRenInstallModelFactory.PrepareGalmeRenInstallModelAsync(null, galmereninstall);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenInstall/Edit.cshtml", model);

        }

        /// <summary>
        /// FormValueRequired lets this action match only when the form carries a "save" or
        /// "save-continue" value.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenInstallModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // The record is loaded before the validation check, so a missing record redirects to
            // the list even when the input is invalid.
            var galmereninstall = await _galmeRenInstallService.GetGalmeRenInstallByIdAsync(model.Id);
            if (galmereninstall == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                //fill entity from model
                galmereninstall = model.ToEntity<galmeren_install, GalmeRenInstallModel>(galmereninstall);
                galmereninstall.InstallStartDateUtc = model.InstallStartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.InstallStartDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // Same conversion as in Create: converted to UTC and pushed one day later so the
                // full local end day is included.
                galmereninstall.InstallEndDateUtc = model.InstallEndDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.InstallEndDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
                await _galmeRenInstallService.UpdateGalmeRenInstallAsync(galmereninstall);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenInstall",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenInstall"), galmereninstall.Id), galmereninstall);


                // Translations are saved after the main update. Locales absent from the posted
                // model are not touched.
                await UpdateAttributeLocalesAsync(galmereninstall, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenInstallUpdatedSuccessfully"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = galmereninstall.Id });
            }

            //prepare model
            model = await _elevgalmeRenInstallModelFactory.PrepareGalmeRenInstallModelAsync(model, galmereninstall, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenInstall/Edit.cshtml", model);
        }
        //delete
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Although this is a POST action, a refusal renders the access-denied view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var galmereninstall = await _galmeRenInstallService.GetGalmeRenInstallByIdAsync(id);
            if (galmereninstall == null)
                return RedirectToAction("List");
            // Tring Catch for deleting items when it used in another table - Foreign Keys
            try
            {
                // Deletion, logging and the success message all sit inside the try block, so a
                // failure at any of these steps is reported to the user instead of being raised.
                await _galmeRenInstallService.DeleteGalmeRenInstallAsync(galmereninstall);
                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenInstall",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenInstall"), galmereninstall.Id), galmereninstall);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenInstallDeletedSuccessfully"));
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The exception is shown to the user as an error notification. The redirect goes
                // to the Edit page of the record that failed to delete.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = galmereninstall.Id });
            }

        }


    }
}
