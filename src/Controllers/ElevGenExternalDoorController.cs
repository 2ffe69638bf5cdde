/*
 * Serves the admin pages for external door records: a list whose rows arrive as JSON, create and
 * edit forms, deletion, and a product lookup popup. Each action checks a permission first. It then
 * hands view-model building to the door model factory and storage to the door service. On create
 * and edit, the entity is saved before its per-language values are written, because those values
 * are keyed to the saved entity. Each successful change is logged as an activity and confirmed by
 * a notification before redirecting. Failed validation redisplays the same form, and an id with no
 * record sends the user back to the list.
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
    /// AccessDeniedView and AccessDeniedDataTablesJson are called below with no receiver, so they
    /// come from BaseAdminController; they are the answers given to refused requests.
    /// </summary>
    public class ElevGenExternalDoorController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search, list, form and product-search models that the door views render.
        /// </summary>
        private readonly IElevGenExternalDoorModelFactory _elevElevGenExternalDoorModelFactory;
        /// <summary>
        /// Loads, inserts, updates and deletes the door entities.
        /// </summary>
        private readonly IElevGenExternalDoorService _elevGenExternalDoorService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// The injected services are only stored here; no other work happens at construction.
        /// </summary>
        public ElevGenExternalDoorController(
            IProductService productService,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevGenExternalDoorModelFactory elevElevGenExternalDoorModelFactory,
            IElevGenExternalDoorService elevGenExternalDoorService,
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
            _elevElevGenExternalDoorModelFactory = elevElevGenExternalDoorModelFactory;
            _elevGenExternalDoorService = elevGenExternalDoorService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Writes per-language Name, Description and BuildOf for an external door; the entity must
        /// already have its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_external_door elevGenExternalDoor, ElevGenExternalDoorModel model)
        {
            // Each language entry writes Name, Description and BuildOf (the fields the model factory
            // reads back); an empty Locales list leaves all localized values untouched.
            foreach (var localized in model.Locales)
            {
                // Name, Description and BuildOf are written in three separate awaited calls, so if
                // a later call fails, the earlier values for that language are already saved.
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalDoor,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalDoor,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalDoor,
                    x => x.BuildOf,
                    localized.BuildOf,
                    localized.LanguageId);
            }
        }


        #endregion

        #region List

        /// <summary>
        /// The GET renders only the list page, starting from an empty search model; the grid rows
        /// come from the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Every door action checks the same permission first, so access to listing, editing
            // and deleting is granted or denied together.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return AccessDeniedView();

            var model = await _elevElevGenExternalDoorModelFactory.PrepareElevGenExternalDoorSearchModelAsync(new ElevGenExternalDoorSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/List.cshtml", model);
        }

        /// <summary>
        /// The list grid calls this with its current search and paging values, and the answer is
        /// JSON rather than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenExternalDoorSearchModel searchModel)
        {
            // A refusal is answered with AccessDeniedDataTablesJson instead of a page, because the
            // caller expects JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return await AccessDeniedDataTablesJson();

            var model = await _elevElevGenExternalDoorModelFactory.PrepareElevGenExternalDoorListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenExternalDoorId)
        {
            // This popup is gated by a different permission than the door actions, so a user may
            // manage doors yet be denied the lookup.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            // The popup's product search starts empty each time it opens.
            var model = await _elevElevGenExternalDoorModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/ProductLookupAddPopup.cshtml", model);
        }

        /// <summary>
        /// Because of FormValueRequired("save"), this overload handles only a post whose form
        /// carries a "save" value.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ElevManageMaintenance))
                return AccessDeniedView();

            // Loads the products for the ids selected in the popup.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // Only the first product in the returned list is passed on, through ViewBag; if no
            // product is found, ProductId and ProductName stay unset.
            if (products.Any())
            {
                ViewBag.ProductId = products[0].Id;
                ViewBag.ProductName = products[0].Name;
            }

            // This is set whether or not a product was found, so the popup view always sees that a
            // save happened.
            ViewBag.RefreshPage = true;

            // The popup is rendered again with a new, empty search model rather than the posted
            // one.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/ProductLookupAddPopup.cshtml", new AddProductSearchModel());
        }

        #endregion

        #region Create / Edit / Delete

        /// <summary>
        /// Shows an empty create form; passing null as the entity tells the factory there is no
        /// stored record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return AccessDeniedView();

            var model = await _elevElevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(new ElevGenExternalDoorModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with
        /// the "save-continue" button, and to false otherwise.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenExternalDoorModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return AccessDeniedView();

            // Invalid input skips all saving. The factory is then called again with the posted
            // model, no entity and true as its third argument, and the Create view is redisplayed.
            if (ModelState.IsValid)
            {
                var elevGenExternalDoor = model.ToEntity<elev_gen_external_door>();
                // The insert must come first, because the activity message and the localized
                // values below both use the Id the entity has only after this call.
                await _elevGenExternalDoorService.InsertElevGenExternalDoorAsync(elevGenExternalDoor);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenExternalDoor",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenExternalDoor"), elevGenExternalDoor.Id), elevGenExternalDoor);

                // This runs after the activity log entry, so that entry already exists if writing
                // the localized values throws.
                await UpdateAttributeLocalesAsync(elevGenExternalDoor, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenExternalDoorCreatedSuccessfully"));

                // For example, "save-continue" on a new door that received Id 12 redirects to Edit
                // with id 12, while a plain save returns to the list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevGenExternalDoor.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/Create.cshtml", model);
        }

        /// <summary>
        /// Shows the form for one stored door. The factory gets a null model and the entity, so it
        /// fills the form from the record.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return AccessDeniedView();

            //try to get an external door with the specified id
            var elevGenExternalDoor = await _elevGenExternalDoorService.GetElevGenExternalDoorByIdAsync(id);
            // An id with no door redirects to the list instead of showing an error page.
            if (elevGenExternalDoor == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevElevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(null, elevGenExternalDoor);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts from the "save" or "save-continue"
        /// button, and ParameterBasedOnFormName sets continueEditing for the second.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenExternalDoorModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return AccessDeniedView();

            //try to get an external door with the specified id
            var elevGenExternalDoor = await _elevGenExternalDoorService.GetElevGenExternalDoorByIdAsync(model.Id);
            // The door is reloaded by the posted Id. If it no longer exists, the posted values are
            // dropped and the list is shown.
            if (elevGenExternalDoor == null)
                return RedirectToAction("List");

            // When validation fails, the factory rebuilds the model from the posted values and the
            // stored door, and the Edit view is shown again.
            if (ModelState.IsValid)
            {
                // ToEntity with an existing entity copies the posted values onto the loaded door,
                // which is then updated in place rather than inserted.
                elevGenExternalDoor = model.ToEntity(elevGenExternalDoor);
                await _elevGenExternalDoorService.UpdateElevGenExternalDoorAsync(elevGenExternalDoor);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenExternalDoor",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenExternalDoor"), elevGenExternalDoor.Id), elevGenExternalDoor);

                // The order matches Create: update, activity log, then localized values.
                await UpdateAttributeLocalesAsync(elevGenExternalDoor, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenExternalDoorUpdatedSuccessfully"));

                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevGenExternalDoor.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(model, elevGenExternalDoor, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenExternalDoor/Edit.cshtml", model);
        }

        /// <summary>
        /// HttpPost restricts deletion to POST requests, so a plain link cannot remove a door.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectExternalDoors))
                return AccessDeniedView();

            //try to get an external door with the specified id
            var elevGenExternalDoor = await _elevGenExternalDoorService.GetElevGenExternalDoorByIdAsync(id);
            if (elevGenExternalDoor == null)
                return RedirectToAction("List");

            // The delete, the activity log and the success notification share this try, so an
            // exception from any of them goes to the catch.
            try
            {
                await _elevGenExternalDoorService.DeleteElevGenExternalDoorAsync(elevGenExternalDoor);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevGenExternalDoor",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenExternalDoor"), elevGenExternalDoor.Id), elevGenExternalDoor);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenExternalDoorDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The exception is shown to the admin as an error notification, and the user
                // returns to this door's edit page instead of the list.
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevGenExternalDoor.Id });
            }
        }

        #endregion
    }
}
