/*
 * Serves the admin pages that list, create, edit and delete elev_operation_method records. Every
 * action first checks the ManageGeneralEnteries permission from SupportRequestsPermissionProvider
 * and stops with an access-denied result if the check fails. GET actions obtain models from
 * IElevOperationMethodModelFactory and render views under the plugin's Admin/ElevOperationMethod
 * folder. POST actions map the form model to the entity, persist it through
 * IElevOperationMethodService, log the activity, save per-language Name and FullDescription,
 * notify the user and redirect.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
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
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ElevOperationMethodController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Produces the search, list and form models; the form method takes a model, an entity and
        /// an optional flag, and each caller chooses which of these to supply.
        /// </summary>
        private readonly IElevOperationMethodModelFactory _elevelevOperationMethodModelFactory;
        private readonly IElevOperationMethodService _elevOperationMethodService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext; 

        #endregion

        #region Ctor

        /// <summary>
        /// Only keeps references to the injected services; nothing is loaded or validated here.
        /// </summary>
        public ElevOperationMethodController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,

            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevOperationMethodModelFactory elevelevOperationMethodModelFactory,
            IElevOperationMethodService elevOperationMethodService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevelevOperationMethodModelFactory = elevelevOperationMethodModelFactory;
            _elevOperationMethodService = elevOperationMethodService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Update locales
        /// </summary>
        /// <param name="elevOperationMethod">Elev Operation Method</param>
        /// <param name="model">Elev Operation Method model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_operation_method elevOperationMethod, ElevOperationMethodModel model)
        
        {
            // Each entry in model.Locales costs two saves, one for Name and one for
            // FullDescription, keyed by that entry's LanguageId. An empty Locales collection makes
            // no calls, leaving stored translations unchanged. Values are passed on as posted; how
            // an empty value affects a stored translation is up to SaveLocalizedValueAsync.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationMethod,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationMethod,
                    x => x.FullDescription, 
                    localized.FullDescription,
                    localized.LanguageId);

            }
        }



        #endregion

        #region List

        /// <summary>
        /// Shows the search page built from a new, empty search model; the grid's rows come from
        /// the POST overload below as JSON.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // If permission is denied, this action renders the access-denied view instead of
            // preparing a model.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevOperationMethodModelFactory.PrepareElevOperationMethodSearchModelAsync(new ElevOperationMethodSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationMethod/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevOperationMethodSearchModel searchModel)
        {
            // A denied request is answered with DataTables-style JSON instead of a view, because
            // this action's normal response is JSON as well.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevelevOperationMethodModelFactory.PrepareElevOperationMethodListModelAsync(searchModel);

            return Json(model);
        }

        #endregion

        #region Create / Edit / Delete

        /// <summary>
        /// A new model with a null entity makes the factory produce an empty create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevelevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(new ElevOperationMethodModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationMethod/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName turns the presence of the save-continue button in the form into
        /// continueEditing = true, so one action serves both submit buttons.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevOperationMethodModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Invalid input writes nothing: the model is re-prepared with the flag true and the
            // create form is redisplayed with the user's values.
            if (ModelState.IsValid)
            {
                var elevOperationMethod = model.ToEntity<elev_operation_method>();
               
                // Inserting first is required, because the log message is formatted with
                // elevOperationMethod.Id and the translations are saved against this same entity.
                await _elevOperationMethodService.InsertElevOperationMethodAsync(elevOperationMethod);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevOperationMethod",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevOperationMethod"), elevOperationMethod.Id), elevOperationMethod);
                // Translations are stored only after the insert and log entry succeed; an
                // exception earlier leaves no locales and no success message.
                await UpdateAttributeLocalesAsync(elevOperationMethod, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevOperationMethodCreatedSuccessfully"));

                // Save returns to the list, while save-continue opens the edit page of the newly
                // created record by its Id.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new {id = elevOperationMethod.Id });
            }

            //prepare model
            model = await _elevelevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationMethod/Create.cshtml", model);
        }

        /// <summary>
        /// Fetches the record by id and redirects to the list if none exists. Passing a null model
        /// with the entity makes the factory build the form from stored values.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an operation method with the specified id
            var elevOperationMethod = await _elevOperationMethodService.GetElevOperationMethodByIdAsync(id);
            if (elevOperationMethod == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevelevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(null, elevOperationMethod);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationMethod/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired admits only posts that include the save or save-continue button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevOperationMethodModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an operation method with the specified id
            var elevOperationMethod = await _elevOperationMethodService.GetElevOperationMethodByIdAsync(model.Id);
            // The record is re-read by model.Id instead of being rebuilt from the posted form; a
            // missing record ends at the list with nothing written.
            if (elevOperationMethod == null)
                return RedirectToAction("List");

            // When validation fails, the factory receives the posted model, the loaded entity and
            // the flag true, and the edit form is shown again.
            if (ModelState.IsValid)
            {
                // Posted values are mapped onto the loaded instance, and that instance is then
                // used for the update, the log entry and the locale saves.
                elevOperationMethod = model.ToEntity(elevOperationMethod);

                await _elevOperationMethodService.UpdateElevOperationMethodAsync(elevOperationMethod);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevOperationMethod",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevOperationMethod"), elevOperationMethod.Id), elevOperationMethod);

                // Locales are saved after the update and its log entry, the same sequence Create
                // uses.
                await UpdateAttributeLocalesAsync(elevOperationMethod, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevOperationMethodUpdatedSuccessfully"));

                // Save goes back to the list, while save-continue redirects to this record's edit
                // page, so a browser refresh does not resubmit the form.
                if (!continueEditing)
                    return RedirectToAction("List");

            
                return RedirectToAction("Edit", new { id = elevOperationMethod.Id});
            }

            //prepare model
            model = await _elevelevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(model, elevOperationMethod, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevOperationMethod/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletion is accepted only by POST under the same permission; an id without a record
        /// simply redirects to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an operation method with the specified id
            var elevOperationMethod = await _elevOperationMethodService.GetElevOperationMethodByIdAsync(id);
            if (elevOperationMethod == null)
                return RedirectToAction("List");

            // Any exception from the delete, the logging or the resource lookup becomes an error
            // notification. The user is then redirected to the edit page for the same Id rather
            // than to the list.
            try
            {
                // The log entry and success notification that follow are reached only when this
                // call completes without throwing.
                await _elevOperationMethodService.DeleteElevOperationMethodAsync(elevOperationMethod);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevOperationMethod",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevOperationMethod"), elevOperationMethod.Id),
                    elevOperationMethod);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevOperationMethodDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevOperationMethod.Id });
            }
        }

        #endregion

    }
}
