/*
 * Admin MVC controller for elev_gen_internal_plate records: a list page with a JSON grid source,
 * create, edit and delete forms, and a product lookup popup. Each action first checks a
 * permission, then hands model building to the model factory and storage to the plate service. The
 * create and edit posts then log an activity, save per-language Name and Description values and
 * show a notification. The popup actions check a different permission from the rest, and every
 * view is addressed by its full plugin path.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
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
    /// Deriving from BaseAdminController places these actions in the admin area and supplies the
    /// AccessDeniedView and AccessDeniedDataTablesJson helpers used on failed permission checks.
    /// </summary>
    public class ElevGenInternalPlateController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list and edit models handed to the views, so the controller does no
        /// view-model shaping itself.
        /// </summary>
        private readonly IElevGenInternalPlateModelFactory _elevElevGenInternalPlateModelFactory;
        /// <summary>
        /// Performs the lookup, insert, update and delete of plate entities.
        /// </summary>
        private readonly IElevGenInternalPlateService _elevGenInternalPlateService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies come through constructor injection and are only stored here.
        /// </summary>
        public ElevGenInternalPlateController(
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevGenInternalPlateModelFactory elevElevGenInternalPlateModelFactory,
            IElevGenInternalPlateService elevGenInternalPlateService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _productService = productService;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevElevGenInternalPlateModelFactory = elevElevGenInternalPlateModelFactory;
            _elevGenInternalPlateService = elevGenInternalPlateService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Writes one Name and one Description value per entry in model.Locales, keyed by that
        /// entry's LanguageId. An empty Locales list writes nothing. The entity must already have
        /// its Id, which is why both callers run this after the insert or update.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_internal_plate elevGenInternalPlate, ElevGenInternalPlateModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenInternalPlate,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenInternalPlate,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
            }
        }


        #endregion

        #region List

        public virtual async Task<IActionResult> List()
        {
            // Every action except the popup ones is gated by ManageElevatorCollectInternalPlat.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return AccessDeniedView();

            // The factory fills a new, empty search model before the page renders.
            var model = await _elevElevGenInternalPlateModelFactory.PrepareElevGenInternalPlateSearchModelAsync(new ElevGenInternalPlateSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/List.cshtml", model);
        }

        /// <summary>
        /// Data source for the list grid. On a failed permission check it returns a JSON
        /// access-denied result rather than a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenInternalPlateSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return await AccessDeniedDataTablesJson();

            var model = await _elevElevGenInternalPlateModelFactory.PrepareElevGenInternalPlateListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            // The popup actions check ElevManageMaintenance instead of the plate permission.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            var model = await _elevElevGenInternalPlateModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/ProductLookupAddPopup.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired means this overload is chosen only when the posted form carries a
        /// "save" value.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            // Looks up every selected id, but only the first returned product is passed on. With
            // three products selected, only products[0] reaches the view. With no selection or no
            // match, ProductId and ProductName stay unset.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (products.Any())
            {
                ViewBag.ProductId = products[0].Id;
                ViewBag.ProductName = products[0].Name;
            }

            // Set on every save post, whether or not a product was found.
            ViewBag.RefreshPage = true;

            // The popup is redrawn with a fresh, empty search model, not the posted one.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/ProductLookupAddPopup.cshtml", new AddProductSearchModel());
        }

        #endregion

        #region Create / Edit / Delete

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return AccessDeniedView();

            // A new model and a null entity ask the factory for a blank create form.
            var model = await _elevElevGenInternalPlateModelFactory.PrepareElevGenInternalPlateModelAsync(new ElevGenInternalPlateModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a
        /// "save-continue" field, so one form serves both save buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenInternalPlateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return AccessDeniedView();

            // When validation fails, nothing is saved and the code drops to the re-prepare step
            // below.
            if (ModelState.IsValid)
            {
                // Maps the posted model to a new entity. The insert gives it the Id that the
                // activity log message and the locale saving both depend on.
                var elevGenInternalPlate = model.ToEntity<elev_gen_internal_plate>();
                await _elevGenInternalPlateService.InsertElevGenInternalPlateAsync(elevGenInternalPlate);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenInternalPlate",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenInternalPlate"), elevGenInternalPlate.Id), elevGenInternalPlate);

                // Locales are saved only after the insert, because they are stored against the
                // entity's Id.
                await UpdateAttributeLocalesAsync(elevGenInternalPlate, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenInternalPlateCreatedSuccessfully"));

                // "Save and continue" goes back to Edit for the new record; a plain save returns
                // to the list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevGenInternalPlate.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevGenInternalPlateModelFactory.PrepareElevGenInternalPlateModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            // Edit GET shows the stored record; an unknown id sends the user back to the list
            // without a message.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return AccessDeniedView();

            //try to get a elevGenInternalPlate with the specified id
            var elevGenInternalPlate = await _elevGenInternalPlateService.GetElevGenInternalPlateByIdAsync(id);
            // A missing record gives no error, just a redirect to List.
            if (elevGenInternalPlate == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevElevGenInternalPlateModelFactory.PrepareElevGenInternalPlateModelAsync(null, elevGenInternalPlate);

            // The factory builds the model from the entity alone, since a null model is passed.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts carrying either the "save" or the
        /// "save-continue" button value.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenInternalPlateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return AccessDeniedView();

            //try to get a elevGenInternalPlate with the specified id
            var elevGenInternalPlate = await _elevGenInternalPlateService.GetElevGenInternalPlateByIdAsync(model.Id);
            // If the record was removed after the form was opened, the post is dropped and the
            // user returns to the list.
            if (elevGenInternalPlate == null)
                return RedirectToAction("List");

            // The record is reloaded before validation is checked, so an invalid post can still
            // redisplay the form with the stored entity's data.
            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity instead of a new instance, so
                // the update targets the existing row.
                elevGenInternalPlate = model.ToEntity(elevGenInternalPlate);
                await _elevGenInternalPlateService.UpdateElevGenInternalPlateAsync(elevGenInternalPlate);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenInternalPlate",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenInternalPlate"), elevGenInternalPlate.Id), elevGenInternalPlate);

                // Saves the localized values only after the main update has succeeded.
                await UpdateAttributeLocalesAsync(elevGenInternalPlate, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenInternalPlateUpdatedSuccessfully"));

                // Same redirect choice as Create, using the existing record's Id.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevGenInternalPlate.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevGenInternalPlateModelFactory.PrepareElevGenInternalPlateModelAsync(model, elevGenInternalPlate, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenInternalPlate/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete accepts only POST. An unknown id redirects to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectInternalPlat))
                return AccessDeniedView();

            //try to get a elevGenInternalPlate with the specified id
            var elevGenInternalPlate = await _elevGenInternalPlateService.GetElevGenInternalPlateByIdAsync(id);
            if (elevGenInternalPlate == null)
                return RedirectToAction("List");

            // The delete, the activity log and the success notification share one try block. A
            // failure in any of them is shown as an error.
            try
            {
                await _elevGenInternalPlateService.DeleteElevGenInternalPlateAsync(elevGenInternalPlate);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevGenInternalPlate",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenInternalPlate"), elevGenInternalPlate.Id), elevGenInternalPlate);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenInternalPlateDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The exception is turned into an admin error notification instead of propagating.
                await _notificationService.ErrorNotificationAsync(exc);
                // Returns to the record's edit page. The entity was loaded before the try, so its
                // Id is still available here.
                return RedirectToAction("Edit", new { id = elevGenInternalPlate.Id });
            }
        }

        #endregion
    }
}
