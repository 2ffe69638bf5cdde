/*
 * Provides the admin list, create, edit and delete pages for elev_machine_room_site records, each
 * guarded by the ManageGeneralEnteries permission. The GET list action renders a page whose grid
 * posts an ElevMachineRoomSiteSearchModel back and receives JSON rows. Create and Edit map the
 * posted ElevMachineRoomSiteModel onto an entity, persist it through IElevMachineRoomSiteService,
 * log a customer activity, save localized Name and FullDescription values, and redirect. When
 * validation fails, the form model is rebuilt by the factory and the same view is returned without
 * saving.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using System;
using System.Threading.Tasks;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevMachineRoomSiteController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Supplies the search, list and form models used by the view-returning actions below.
        /// </summary>
        private readonly IElevMachineRoomSiteModelFactory _elevelevMachineRoomSiteModelFactory;
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Every read and write of elev_machine_room_site in this controller goes through this
        /// service.
        /// </summary>
        private readonly IElevMachineRoomSiteService _elevMachineRoomSiteService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IWorkContext _workContext;

        #endregion Fields

        #region Ctor

        public ElevMachineRoomSiteController(
			ICustomerActivityService customerActivityService,
			ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
			INotificationService notificationService,
			IPermissionService permissionService,
			ISettingService settingService,
			IElevMachineRoomSiteModelFactory elevelevMachineRoomSiteModelFactory,
			IElevMachineRoomSiteService elevMachineRoomSiteService,
			IGenericAttributeService genericAttributeService,
			IWorkContext workContext

        )
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevMachineRoomSiteModelFactory = elevelevMachineRoomSiteModelFactory;
            _elevMachineRoomSiteService = elevMachineRoomSiteService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion Ctor

        #region Utilities

		/// <summary>
		/// Loops over model.Locales and saves Name and FullDescription for each LanguageId in turn;
		/// with no locale entries nothing is written. It is invoked after the entity was inserted
		/// or updated, so the localized values refer to that already-persisted instance.
		/// </summary>
		protected virtual async Task UpdateAttributeLocalesAsync(elev_machine_room_site elevMachineRoomSite, ElevMachineRoomSiteModel model)
		{
			foreach (var localized in model.Locales)
			{
				await _localizedEntityService.SaveLocalizedValueAsync(elevMachineRoomSite,
					x => x.Name, localized.Name, localized.LanguageId);
                
				await _localizedEntityService.SaveLocalizedValueAsync(elevMachineRoomSite,
					x => x.FullDescription, localized.FullDescription, localized.LanguageId);
                
			}
		}

        #endregion

        #region Methods

        /// <summary>
        /// Returns the list page with a fresh search model; the rows are loaded afterwards through
        /// the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteSearchModelAsync(new ElevMachineRoomSiteSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineRoomSite/List.cshtml", model);
        }

        /// <summary>
        /// AJAX grid endpoint: denial is reported with AccessDeniedDataTablesJson rather than a
        /// view, since the grid reads JSON, and otherwise the list model comes back as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevMachineRoomSiteSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevelevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Starts an empty form: new model, null entity, and false for the factory's third
        /// argument.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(new ElevMachineRoomSiteModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineRoomSite/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true only when the submitted form includes a save-continue
        /// field, via ParameterBasedOnFormName.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMachineRoomSiteModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                var elevMachineRoomSite = model.ToEntity<elev_machine_room_site>();

                // Insert first: the activity message, the locale save and the Edit redirect all
                // use elevMachineRoomSite.Id read after this call.
                await _elevMachineRoomSiteService.InsertElevMachineRoomSiteAsync(elevMachineRoomSite);
				
				//activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMachineRoomSite", 
					string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMachineRoomSite"), elevMachineRoomSite.Id),elevMachineRoomSite);

				await UpdateAttributeLocalesAsync(elevMachineRoomSite, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachineRoomSiteCreatedSuccessfully"));

				// Save-continue on a new record with Id 12 leads to Edit with id 12; a plain save
				// returns to List.
				return continueEditing ? RedirectToAction("Edit", new { id = elevMachineRoomSite.Id }) : RedirectToAction("List");
            }

            // Invalid form: nothing was inserted, and the factory gets the posted model with true
            // as its third argument, so the entered values are redisplayed.
            model = await _elevelevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineRoomSite/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id redirects to List rather than showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachineRoomSite = await _elevMachineRoomSiteService.GetElevMachineRoomSiteByIdAsync(id);
            if (elevMachineRoomSite == null)
				return RedirectToAction("List");

            // A null model plus the stored entity tells the factory to populate the form from the
            // saved record.
            var model = await _elevelevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(null, elevMachineRoomSite, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineRoomSite/Edit.cshtml", model);
        }

        /// <summary>
        /// This overload is selected only for posts carrying a save or save-continue field, and
        /// save-continue sets continueEditing.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMachineRoomSiteModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Loaded before validation, so a posted Id with no matching record redirects to List
            // whether or not the form is valid.
            var elevMachineRoomSite = await _elevMachineRoomSiteService.GetElevMachineRoomSiteByIdAsync(model.Id);
            if (elevMachineRoomSite == null)
				return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values into the loaded entity instead of creating a new one,
                // so the update applies to the existing record.
                elevMachineRoomSite = model.ToEntity(elevMachineRoomSite);

                await _elevMachineRoomSiteService.UpdateElevMachineRoomSiteAsync(elevMachineRoomSite);
				
				//activity log
                await _customerActivityService.InsertActivityAsync("EditElevMachineRoomSite", 
					string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMachineRoomSite"), elevMachineRoomSite.Id), elevMachineRoomSite);

				await UpdateAttributeLocalesAsync(elevMachineRoomSite, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachineRoomSiteUpdatedSuccessfully"));

				return continueEditing ? RedirectToAction("Edit", new { id = elevMachineRoomSite.Id }) : RedirectToAction("List");
            }

            // Both the posted model and the stored entity are passed back so the redisplayed form
            // keeps what the user typed.
            model = await _elevelevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(model, elevMachineRoomSite, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachineRoomSite/Edit.cshtml", model);
        }

        /// <summary>
        /// A missing record redirects to List without attempting a delete.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachineRoomSite = await _elevMachineRoomSiteService.GetElevMachineRoomSiteByIdAsync(id);
            if (elevMachineRoomSite == null)
				return RedirectToAction("List");

            // Deletion, activity logging and the success message sit in one try block; an
            // exception in any of them produces an error notification and a redirect to this
            // record's Edit page instead of List.
            try
            {
                await _elevMachineRoomSiteService.DeleteElevMachineRoomSiteAsync(elevMachineRoomSite);

				//activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevMachineRoomSite",
					string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMachineRoomSite"), elevMachineRoomSite.Id),elevMachineRoomSite);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachineRoomSiteDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevMachineRoomSite.Id });
            }
        }

        #endregion Methods

    }
}
