/*
 * Drives the admin pages for elev_build_type records: a searchable grid, a create form, an edit
 * form and a delete action. Every action opens with the same ManageGeneralEnteries permission
 * check and returns an access-denied view or JSON when it fails. IElevBuildTypeModelFactory
 * prepares all models shown to the browser, and IElevBuildTypeService loads, inserts, updates and
 * deletes the entity. After any write the controller records an activity, and on create and edit
 * it also stores localized Name and FullDescription. It then posts a localized notice and
 * redirects to List or Edit.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Configuration;
using Nop.Services.Logging;
using Nop.Services.Helpers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Controllers;
using Microsoft.AspNetCore.Http;
using Nop.Services.Common;
using System.Numerics;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevBuildTypeController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Each insert, update or delete adds one activity here; the message is a localized format
        /// string into which the record's Id is placed.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only by UpdateAttributeLocalesAsync, to keep the language-specific Name and
        /// FullDescription of a build type.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IElevBuildTypeModelFactory _elevelevBuildTypeModelFactory;
        private readonly IElevBuildTypeService _elevBuildTypeService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        public ElevBuildTypeController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevBuildTypeModelFactory elevelevBuildTypeModelFactory,
            IElevBuildTypeService elevBuildTypeService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevBuildTypeModelFactory = elevelevBuildTypeModelFactory;
            _elevBuildTypeService = elevBuildTypeService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Loops over model.Locales and, for each language, saves Name and then FullDescription
        /// against that LanguageId. Two languages mean four saves; no locales means no saves. It
        /// runs after the entity has been inserted or updated, so the values attach to the stored
        /// record.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_build_type elevBuildType, ElevBuildTypeModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevBuildType, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevBuildType, x => x.FullDescription, localized.FullDescription, localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the grid page; the factory prepares an empty search model, and the grid later
        /// requests its rows from the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevBuildTypeModelFactory.PrepareElevBuildTypeSearchModelAsync(new ElevBuildTypeSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevBuildType/List.cshtml", model);
        }

        /// <summary>
        /// Called by the grid for its data, so a denied request gets access-denied JSON that the
        /// grid can read rather than an HTML page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevBuildTypeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevelevBuildTypeModelFactory.PrepareElevBuildTypeListModelAsync(searchModel);
            return Json(model);
        }

        /// <summary>
        /// A new model and a null entity make the factory produce an empty create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevelevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(new ElevBuildTypeModel(), null);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevBuildType/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the submit comes from the save-continue button,
        /// through the ParameterBasedOnFormName attribute; plain save leaves it false.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevBuildTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Builds a new elev_build_type from the posted values; it is stored only by the
                // insert that follows.
                var elevBuildType = model.ToEntity<elev_build_type>();

                await _elevBuildTypeService.InsertElevBuildTypeAsync(elevBuildType);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevBuildType", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevBuildType"), elevBuildType.Id), elevBuildType);

                // Comes after the insert so the localized values refer to the stored record, just
                // as the activity message above uses its Id.
                await UpdateAttributeLocalesAsync(elevBuildType, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevBuildTypeCreatedSuccessfully"));

                // For example, a new build type stored with Id 12 and submitted with save-continue
                // redirects to Edit with id 12; plain save redirects to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevBuildType.Id }) : RedirectToAction("List");
            }

            //If we got this far, something failed, redisplay form
            model = await _elevelevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(model, null, true);

            // Only an invalid form reaches here. Nothing was stored, and the Create view is
            // returned with the posted model and the validation errors held in ModelState.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevBuildType/Create.cshtml", model);
        }

        /// <summary>
        /// When no build type matches id, the admin is sent to List rather than an error page.
        /// Otherwise the factory receives the entity and a null model and prepares the edit form
        /// from the entity.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevBuildType = await _elevBuildTypeService.GetElevBuildTypeByIdAsync(id);
            if (elevBuildType == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(null, elevBuildType);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevBuildType/Edit.cshtml", model);

        }

        /// <summary>
        /// This overload handles the post only when the form has a save or save-continue field, as
        /// required by FormValueRequired; continueEditing follows the save-continue button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevBuildTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Loading by model.Id happens before the ModelState check, so an unknown Id always
            // ends at List regardless of validation.
            var elevBuildType = await _elevBuildTypeService.GetElevBuildTypeByIdAsync(model.Id);
            if (elevBuildType == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the entity just loaded, keeping its identity, so
                // UpdateElevBuildTypeAsync changes the existing row.
                elevBuildType = model.ToEntity(elevBuildType);

                await _elevBuildTypeService.UpdateElevBuildTypeAsync(elevBuildType);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevBuildType", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevBuildType"), elevBuildType.Id), elevBuildType);

                await UpdateAttributeLocalesAsync(elevBuildType, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevBuildTypeUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevBuildType.Id }) : RedirectToAction("List");
            }

            //If we got this far, something failed, redisplay form

            model = await _elevelevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(model, elevBuildType, true);
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevBuildType/Edit.cshtml", model);
        }

        /// <summary>
        /// Deleting is POST-only. An id that matches nothing redirects quietly to List, so
        /// repeating a delete just returns to the grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevBuildType = await _elevBuildTypeService.GetElevBuildTypeByIdAsync(id);
            if (elevBuildType == null)
                return RedirectToAction("List");

            // The delete, the activity entry and the success notice all share this try, so a
            // failure in any of them is handled by the catch.
            try
            {
                //delete
                await _elevBuildTypeService.DeleteElevBuildTypeAsync(elevBuildType);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevBuildType", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevBuildType"), elevBuildType.Id), elevBuildType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevBuildTypeDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // After reporting the exception as an error notification, the admin returns to
                // Edit for the same id. That Id comes from the entity loaded before the try.
                return RedirectToAction("Edit", new { id = elevBuildType.Id });
            }
        }

        #endregion
    }
}
