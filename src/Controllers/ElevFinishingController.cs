/*
 * Admin pages for managing elev_finishing records: listing, creating, editing and deleting them.
 * Every action first checks the ManageGeneralEnteries permission before doing anything else. Page
 * requests build their models through the model factory and render plugin Razor views by full
 * path. Successful posts map the model to the entity, save it through the service, write an
 * activity log entry, store per-language Name and FullDescription values, and redirect with a
 * success notice. Posts with an invalid model state re-prepare the submitted model and show the
 * same form again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Common;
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
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Represents an elevator finishing controller
    /// </summary>
    public class ElevFinishingController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list and edit models used by the page actions and by posts that fail
        /// validation.
        /// </summary>
        private readonly IElevFinishingModelFactory _elevelevFinishingModelFactory;
        private readonly IElevFinishingService _elevFinishingService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services; the constructor does no other work.
        /// </summary>
        public ElevFinishingController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevFinishingModelFactory elevelevFinishingModelFactory,
            IElevFinishingService elevFinishingService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevFinishingModelFactory = elevelevFinishingModelFactory;
            _elevFinishingService = elevFinishingService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// For each entry in model.Locales, saves that language's Name and FullDescription against
        /// the entity, so three languages mean six save calls. An empty Locales list saves nothing.
        /// Callers run this after the insert or update, so the entity passed in is the stored one.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_finishing elevFinishing, ElevFinishingModel model)
        {
            foreach (var localized in model.Locales)
            {
                //update
                await _localizedEntityService.SaveLocalizedValueAsync(elevFinishing,
                                                               x => x.Name,
                                                               localized.Name,
                                                               localized.LanguageId);

                //update
                await _localizedEntityService.SaveLocalizedValueAsync(elevFinishing,
                                                               x => x.FullDescription,
                                                               localized.FullDescription,
                                                               localized.LanguageId);


            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Renders the list page around an empty search model; the grid rows come from the POST
        /// overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevFinishingModelFactory.PrepareElevFinishingSearchModelAsync(new ElevFinishingSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevFinishing/List.cshtml", model);
        }

        /// <summary>
        /// Returns one page of grid data as JSON. A denied request gets the data-table JSON denial
        /// rather than a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevFinishingSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevelevFinishingModelFactory.PrepareElevFinishingListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Prepares a blank model with no entity behind it and shows the create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevFinishingModelFactory.PrepareElevFinishingModelAsync(new ElevFinishingModel(), null, false);
            
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevFinishing/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true when the submitted form contains the save-continue field, which
        /// decides where the user lands after saving.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevFinishingModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Only a valid model is saved. Otherwise control falls through to re-prepare the model
            // and redisplay the form with its validation errors.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevFinishing = model.ToEntity<elev_finishing>();

                // The insert comes before the log entry, the locales and the redirect, because all
                // three use elevFinishing.Id.
                await _elevFinishingService.InsertElevFinishingAsync(elevFinishing);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevFinishing",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevFinishing"), elevFinishing.Id), elevFinishing);

                // Localized values are saved after the insert, so they attach to the newly stored
                // record.
                await UpdateAttributeLocalesAsync(elevFinishing, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevFinishingCreatedSuccessfully"), true);
                // For example, after "save-continue" on a new record with Id 7, the user goes to
                // Edit?id=7; a plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevFinishing.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevFinishingModelFactory.PrepareElevFinishingModelAsync(model, null, true);

            // Shows the create form again with the submitted values, which the factory prepared
            // with its last argument set to true.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevFinishing/Create.cshtml", model);
        }


        /// <summary>
        /// Loads the record and shows the edit form. An unknown id sends the user back to the list
        /// instead of raising an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a ElevFinishing with the specified id
            var elevFinishing = await _elevFinishingService.GetElevFinishingByIdAsync(id);

            if (elevFinishing == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevFinishingModelFactory.PrepareElevFinishingModelAsync(null, elevFinishing, false);
            
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevFinishing/Edit.cshtml", model);
        }

        /// <summary>
        /// This action handles only submissions that carry a save or save-continue field, so other
        /// submit buttons on the edit page do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevFinishingModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a ElevFinishing with the specified id
            var elevFinishing = await _elevFinishingService.GetElevFinishingByIdAsync(model.Id);
            // The lookup runs before validation, so a deleted or unknown id redirects to the list
            // even when the posted data is invalid.
            if (elevFinishing == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity rather than creating a new one,
                // so the update targets the existing record.
                elevFinishing = model.ToEntity(elevFinishing);

                await _elevFinishingService.UpdateElevFinishingAsync(elevFinishing);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevFinishing",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevFinishing"), elevFinishing.Id), elevFinishing);

                // Localized values are saved only after the main update has succeeded.
                await UpdateAttributeLocalesAsync(elevFinishing, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevFinishingUpdatedSuccessfully"), true);
                // Same redirect rule as in Create: save-continue reopens this record's edit page,
                // and a plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevFinishing.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevFinishingModelFactory.PrepareElevFinishingModelAsync(model, elevFinishing, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevFinishing/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes a record through a POST request. Success returns to the list, and a failure
        /// shows the error and returns to the record's edit page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a ElevFinishing with the specified id
            var elevFinishing = await _elevFinishingService.GetElevFinishingByIdAsync(id);
            // A missing record is treated as nothing to delete and goes straight back to the list.
            if (elevFinishing == null)
                return RedirectToAction("List");

            // The try block covers the delete, the activity log and the notification. An exception
            // in any of them becomes an error notification instead of an unhandled error.
            try
            {
                await _elevFinishingService.DeleteElevFinishingAsync(elevFinishing);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevFinishing",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevFinishing"), elevFinishing.Id), elevFinishing);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevFinishingDeletedSuccessfully"), true);

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc, true);
                // elevFinishing was loaded before the try block, so its Id is still available for
                // the redirect back to the edit page.
                return RedirectToAction("Edit", new { id = elevFinishing.Id });
            }
        }

        #endregion
    }
}
