/*
 * Serves the admin pages that list, create, edit and delete elev_machine_position records, and
 * every action first checks the ManageGeneralEnteries permission. The list page is rendered once
 * as a view, and its grid then posts search models back to fetch rows as JSON. A successful write
 * maps the posted ElevMachinePositionModel onto an entity and saves it through
 * IElevMachinePositionService. It then records a customer activity entry, stores per-language Name
 * and FullDescription values and redirects. The model factory builds every view model, both for
 * blank forms and for forms redisplayed after validation fails.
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
    public class ElevMachinePositionController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Builds the search, list and edit models; every action that returns a view gets its model
        /// from here rather than building one itself.
        /// </summary>
        private readonly IElevMachinePositionModelFactory _elevelevMachinePositionModelFactory;
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Lookup by id, insert, update and delete of the entity all go through this service.
        /// </summary>
        private readonly IElevMachinePositionService _elevMachinePositionService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IWorkContext _workContext;

        #endregion Fields

        #region Ctor

        public ElevMachinePositionController(
			ICustomerActivityService customerActivityService,
			ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
			INotificationService notificationService,
			IPermissionService permissionService,
			ISettingService settingService,
			IElevMachinePositionModelFactory elevelevMachinePositionModelFactory,
			IElevMachinePositionService elevMachinePositionService,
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
            _elevelevMachinePositionModelFactory = elevelevMachinePositionModelFactory;
            _elevMachinePositionService = elevMachinePositionService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion Ctor

        #region Utilities

		/// <summary>
		/// For each entry in model.Locales, writes one Name and one FullDescription value keyed by
		/// that entry's LanguageId; an empty Locales collection saves nothing. Callers run it only
		/// after the insert or update call, so the values are attached to the entity instance that
		/// has already been through the service.
		/// </summary>
		protected virtual async Task UpdateAttributeLocalesAsync(elev_machine_position elevMachinePosition, ElevMachinePositionModel model)
		{
			foreach (var localized in model.Locales)
			{
				await _localizedEntityService.SaveLocalizedValueAsync(elevMachinePosition,
					x => x.Name, localized.Name, localized.LanguageId);
                
				await _localizedEntityService.SaveLocalizedValueAsync(elevMachinePosition,
					x => x.FullDescription, localized.FullDescription, localized.LanguageId);
                
			}
		}

        #endregion

        #region Methods
		
        /// <summary>
        /// Renders the empty list page with a default search model; the rows themselves come from
        /// the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevMachinePositionModelFactory.PrepareElevMachinePositionSearchModelAsync(new ElevMachinePositionSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachinePosition/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint: a failed permission check returns AccessDeniedDataTablesJson instead
        /// of a view because the caller expects JSON, and otherwise the factory's list model is
        /// serialized as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevMachinePositionSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevelevMachinePositionModelFactory.PrepareElevMachinePositionListModelAsync(searchModel);

            return Json(model);
        }
		
        /// <summary>
        /// Blank form: a new model, no entity, and false as the third factory argument.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevMachinePositionModelFactory.PrepareElevMachinePositionModelAsync(new ElevMachinePositionModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachinePosition/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form carries a
        /// field named save-continue, and that flag chooses between going to Edit or back to List.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMachinePositionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                var elevMachinePosition = model.ToEntity<elev_machine_position>();

                // The insert comes before the activity log, the locale save and the redirect,
                // because each of them reads elevMachinePosition.Id afterwards.
                await _elevMachinePositionService.InsertElevMachinePositionAsync(elevMachinePosition);
				
				//activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMachinePosition", 
					string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMachinePosition"), elevMachinePosition.Id),elevMachinePosition);

				await UpdateAttributeLocalesAsync(elevMachinePosition, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachinePositionCreatedSuccessfully"));

				// For example, pressing save-continue after creating a record with Id 7 redirects
				// to Edit with id 7, while a plain save goes back to List.
				return continueEditing ? RedirectToAction("Edit", new { id = elevMachinePosition.Id }) : RedirectToAction("List");
            }

            // Validation failed and nothing was saved: the posted model goes back through the
            // factory with true as the third argument, so the form is shown again with the values
            // the user entered.
            model = await _elevelevMachinePositionModelFactory.PrepareElevMachinePositionModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachinePosition/Create.cshtml", model);
        }

        /// <summary>
        /// An id with no matching record sends the user back to List instead of an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachinePosition = await _elevMachinePositionService.GetElevMachinePositionByIdAsync(id);
            if (elevMachinePosition == null)
				return RedirectToAction("List");

            // Passes null for the model and the loaded entity, so the factory fills the form from
            // the stored record.
            var model = await _elevelevMachinePositionModelFactory.PrepareElevMachinePositionModelAsync(null, elevMachinePosition, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachinePosition/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts that include a save or save-continue
        /// field, and ParameterBasedOnFormName then turns save-continue into continueEditing =
        /// true.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMachinePositionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // The record is looked up by the posted Id before validation is checked, so an id that
            // no longer exists redirects to List even when the form is invalid.
            var elevMachinePosition = await _elevMachinePositionService.GetElevMachinePositionByIdAsync(model.Id);
            if (elevMachinePosition == null)
				return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded instance rather than building a new
                // entity, so the update below targets the existing record.
                elevMachinePosition = model.ToEntity(elevMachinePosition);

                await _elevMachinePositionService.UpdateElevMachinePositionAsync(elevMachinePosition);
				
				//activity log
                await _customerActivityService.InsertActivityAsync("EditElevMachinePosition", 
					string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMachinePosition"), elevMachinePosition.Id), elevMachinePosition);

				await UpdateAttributeLocalesAsync(elevMachinePosition, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachinePositionUpdatedSuccessfully"));

				return continueEditing ? RedirectToAction("Edit", new { id = elevMachinePosition.Id }) : RedirectToAction("List");
            }

            // On invalid input, both the posted model and the stored entity go to the factory, so
            // the form keeps the user's values.
            model = await _elevelevMachinePositionModelFactory.PrepareElevMachinePositionModelAsync(model, elevMachinePosition, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevMachinePosition/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachinePosition = await _elevMachinePositionService.GetElevMachinePositionByIdAsync(id);
            if (elevMachinePosition == null)
				return RedirectToAction("List");

            // The delete, the activity log and the success notification share one try block. An
            // exception from any of them shows an error notification and returns the user to the
            // same record's Edit page instead of List.
            try
            {
                await _elevMachinePositionService.DeleteElevMachinePositionAsync(elevMachinePosition);

				//activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevMachinePosition",
					string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMachinePosition"), elevMachinePosition.Id),elevMachinePosition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMachinePositionDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevMachinePosition.Id });
            }
        }

        #endregion Methods

    }
}
