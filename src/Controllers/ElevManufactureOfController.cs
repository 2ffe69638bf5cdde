/*
 * Admin screens for elev_manufacture_of entries: a searchable list, create, edit and delete. Every
 * action first checks the ManageGeneralEnteries permission and stops with an access-denied result
 * if it fails. Screens get their models from the model factory, and writes go through the entry
 * service. Each successful write then records an activity log entry, saves the localized Name and
 * FullDescription, shows a success notification and redirects. The insert or update must come
 * first, because the log message and the localized values both use the entry's Id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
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
    /// Admin MVC controller whose actions render plugin views by full path, or return JSON for the
    /// grid; access-denied results come from the BaseAdminController helpers.
    /// </summary>
    public class ElevManufactureOfController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list and detail models that the views and the grid consume.
        /// </summary>
        private readonly IElevManufactureOfModelFactory _elevelevManufactureOfModelFactory;
        /// <summary>
        /// Loads, inserts, updates and deletes the entries themselves.
        /// </summary>
        private readonly IElevManufactureOfService _elevManufactureOfService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion Fields

        #region Ctor

        public ElevManufactureOfController(
         ICustomerActivityService customerActivityService,
         ILocalizationService localizationService,
         ILocalizedEntityService localizedEntityService,
         INotificationService notificationService,
         IPermissionService permissionService,
         ISettingService settingService,
         IElevManufactureOfModelFactory elevelevManufactureOfModelFactory,
         IElevManufactureOfService elevManufactureOfService,
         IGenericAttributeService genericAttributeService,
         IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevManufactureOfModelFactory = elevelevManufactureOfModelFactory;
            _elevManufactureOfService = elevManufactureOfService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Writes one Name and one FullDescription value per entry in model.Locales, keyed by that
        /// entry's LanguageId; an empty Locales list saves nothing. The entity must already be
        /// stored, so callers run this only after the insert or update.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_manufacture_of elevManufactureOf, ElevManufactureOfModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevManufactureOf,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevManufactureOf,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);
            }
        }
        #endregion

        #region Methods

        #region Manage Manufacture of Article List / Create / Edit / Delete

        /// <summary>
        /// Renders the list page around a fresh, empty search model; the rows themselves come from
        /// the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevManufactureOfModelFactory.PrepareElevManufactureOfSearchModelAsync(new ElevManufactureOfSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevManufactureOf/List.cshtml", model);
        }

        /// <summary>
        /// Grid data request: the factory turns the posted paging and filter values into a list
        /// model, and it is returned as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevManufactureOfSearchModel searchModel)
        {
            // The caller expects JSON, so a failed check returns the data-tables access-denied
            // JSON instead of a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevelevManufactureOfModelFactory.PrepareElevManufactureOfListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Renders an empty create form: the factory gets a new model, no entity and false, while
        /// the failed-post path below passes true with the posted model.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevManufactureOfModelFactory.PrepareElevManufactureOfModelAsync(new ElevManufactureOfModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevManufactureOf/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the form was sent with the "save-continue" button,
        /// which decides where the successful save redirects.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevManufactureOfModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // On invalid input nothing is stored; control drops to the end, which redisplays the
            // form.
            if (ModelState.IsValid)
            {
                // Maps the posted model onto a new entity; its Id is only used after the insert
                // below.
                var elevManufactureOf = model.ToEntity<elev_manufacture_of>();

                await _elevManufactureOfService.InsertElevManufactureOfAsync(elevManufactureOf);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevManufactureOf", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevManufactureOf"), elevManufactureOf.Id), elevManufactureOf);

                // Runs after the insert so the localized values attach to the stored entry's Id.
                await UpdateAttributeLocalesAsync(elevManufactureOf, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevManufactureOfCreatedSuccessfully"),true);

                // For example, "save-continue" on a new entry with Id 12 redirects to Edit with id
                // 12; a plain save redirects to List.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevManufactureOf.Id })
                    : RedirectToAction("List");
            }
            //prepare model
            model = await _elevelevManufactureOfModelFactory.PrepareElevManufactureOfModelAsync(model, null, true);

            // The rebuilt model keeps the user's input, so the create form comes back with their
            // values for correction.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevManufactureOf/Create.cshtml", model);
        }

        /// <summary>
        /// Shows the edit form for one entry; an unknown id sends the user back to the list instead
        /// of an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get the entry with the specified id
            var elevManufactureOf = await _elevManufactureOfService.GetElevManufactureOfByIdAsync(id);
            if (elevManufactureOf == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevManufactureOfModelFactory.PrepareElevManufactureOfModelAsync(null, elevManufactureOf, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevManufactureOf/Edit.cshtml", model);
        }

        /// <summary>
        /// The action only matches a post carrying the "save" or "save-continue" form value;
        /// continueEditing is set as in Create.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevManufactureOfModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get the entry with the specified id
            var elevManufactureOf = await _elevManufactureOfService.GetElevManufactureOfByIdAsync(model.Id);
            // This runs before validation, so a post for an entry that no longer exists returns to
            // the list whatever the input.
            if (elevManufactureOf == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity, not a new one, so the update
                // targets the existing entry.
                elevManufactureOf = model.ToEntity(elevManufactureOf);

                await _elevManufactureOfService.UpdateElevManufactureOfAsync(elevManufactureOf);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevManufactureOf", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevManufactureOf"), elevManufactureOf.Id), elevManufactureOf);

                // As in Create, localized values are saved after the main update and only when the
                // model is valid.
                await UpdateAttributeLocalesAsync(elevManufactureOf, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevManufactureOfUpdatedSuccessfully"), true);

                // With "save-continue" the user stays on this entry's Edit page; otherwise they
                // return to the list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevManufactureOf.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevManufactureOfModelFactory.PrepareElevManufactureOfModelAsync(model, elevManufactureOf, true);

            // The factory gets both the posted model and the stored entity, plus true, so the
            // redisplayed form keeps the user's edits.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevManufactureOf/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete by id; a missing entry redirects to the list without a message.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get the entry with the specified id
            var elevManufactureOf = await _elevManufactureOfService.GetElevManufactureOfByIdAsync(id);
            if (elevManufactureOf == null)
                return RedirectToAction("List");

            // The delete, the activity log and the success notification share one try, so an
            // exception in any of them ends in the error branch.
            try
            {
                //delete
                await _elevManufactureOfService.DeleteElevManufactureOfAsync(elevManufactureOf);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevManufactureOf", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevManufactureOf"), elevManufactureOf.Id), elevManufactureOf);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevManufactureOfDeletedSuccessfully"), true);

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The caught exception is shown to the admin as an error notification.
                await _notificationService.ErrorNotificationAsync(exc, true);
                // The entity was loaded before the try, so its Id is still available here to
                // return the user to the Edit page.
                return RedirectToAction("Edit", new { id = elevManufactureOf.Id });
            }
        }

        #endregion

        #endregion
    }
}
