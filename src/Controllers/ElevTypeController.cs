/*
 * Admin MVC controller that lists, creates, edits and deletes elev_type records. Every action
 * first checks the ManageGeneralEnteries permission: page actions return the access-denied view,
 * and the grid data endpoint returns the DataTables-shaped denial instead. View models come from
 * the elev type model factory, and entities are read and written through the elev type service. A
 * successful create or edit then logs an activity, saves per-language Name and FullDescription
 * values and shows a success notification. Failed validation redisplays the same form, while
 * success redirects to List or back to Edit.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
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
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevTypeController : BaseAdminController
    {
        #region Fields
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search model, the paged grid rows and the create/edit form models used by the
        /// actions below.
        /// </summary>
        private readonly IElevTypeModelFactory _elevelevTypeModelFactory;
        private readonly IElevTypeService _elevTypeService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;


        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators arrive through dependency injection and are only stored here.
        /// </summary>
        public ElevTypeController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevTypeModelFactory elevelevTypeModelFactory,
            IElevTypeService elevTypeService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevTypeModelFactory = elevelevTypeModelFactory;
            _elevTypeService = elevTypeService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion


        #region Utilities

        /// <summary>
        /// For each entry in model.Locales, stores that language's Name and FullDescription against
        /// the given entity, so an empty Locales list saves nothing. The entity must already be
        /// persisted, because localized values are keyed by its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(Domain.elev_type elevType, ElevTypeModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevType,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevType,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        public virtual async Task<IActionResult> List()
        {
            // The permission check runs before any data is loaded, so an unauthorized user never
            // reaches the factory.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevTypeModelFactory.PrepareElevTypeSearchModelAsync(new ElevTypeSearchModel());

            // The full path is given because the view lives in the plugin's folder, not in the
            // admin area's own Views folder.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevType/List.cshtml", model);
        }

        /// <summary>
        /// Called by the list grid; it returns JSON rows prepared from the posted paging and filter
        /// values rather than a page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevTypeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevelevTypeModelFactory.PrepareElevTypeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows an empty create form: a fresh model and a null entity let the factory fill in
        /// defaults.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevTypeModelFactory.PrepareElevTypeModelAsync(new ElevTypeModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevType/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the posted form carries a field named save-continue,
        /// which picks where the user lands after saving.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Builds a new entity from the posted values; its Id is assigned only by the
                // insert that follows.
                var elevType = model.ToEntity<Domain.elev_type>();

                await _elevTypeService.InsertElevTypeAsync(elevType);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevType"), elevType.Id), elevType);

                // Runs after the insert and the activity log so the entity has its Id; saving
                // locales before the insert would attach them to no stored record.
                await UpdateAttributeLocalesAsync(elevType, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevTypeCreatedSuccessfully"));

                // For example, clicking save-continue on a new record that receives Id 12
                // redirects to Edit with id 12, while plain save returns to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevType.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevTypeModelFactory.PrepareElevTypeModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevType/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevType with the specified id
            var elevType = await _elevTypeService.GetElevTypeByIdAsync(id);
            // An unknown or deleted id sends the user back to the list rather than showing an
            // empty form.
            if (elevType == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevTypeModelFactory.PrepareElevTypeModelAsync(null, elevType);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevType/Edit.cshtml", model);
        }

        /// <summary>
        /// The action matches only when the form includes a save or save-continue button value, and
        /// continueEditing is set as in Create.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevType with the specified id
            var elevType = await _elevTypeService.GetElevTypeByIdAsync(model.Id);
            if (elevType == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity instead of creating a new one, so
                // properties the model does not map keep their stored values.
                elevType = model.ToEntity(elevType);

                await _elevTypeService.UpdateElevTypeAsync(elevType);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevType"), elevType.Id), elevType);


                //attributes
                await UpdateAttributeLocalesAsync(elevType, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevTypeUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevType.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevelevTypeModelFactory.PrepareElevTypeModelAsync(model, elevType, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevType/Edit.cshtml", model);
        }


        /// <summary>
        /// Deleting an id that no longer exists redirects to List without an error.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevType with the specified id
            var elevType = await _elevTypeService.GetElevTypeByIdAsync(id);
            if (elevType == null)
                return RedirectToAction("List");

            // The delete, the activity log and the notification share one try block, so any
            // exception among them is shown as an error notification instead of failing the
            // request.
            try
            {
                await _elevTypeService.DeleteElevTypeAsync(elevType);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevType"), elevType.Id), elevType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevTypeDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // After a failure, the user returns to the same record's Edit page, where the
                // error notification is displayed.
                return RedirectToAction("Edit", new { id = elevType.Id });
            }
        }

        #endregion
    }
}
