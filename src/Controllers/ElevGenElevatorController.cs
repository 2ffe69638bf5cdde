/*
 * Serves the admin pages that list, create, edit and delete elev_gen_elevator records, plus a
 * popup for picking a product. Every action first checks an elevator permission and returns an
 * access-denied result on failure. GET actions ask the model factory to build a model and render a
 * plugin view from a fixed path. POST actions map the posted model onto an entity and persist it
 * through the elevator service. They then log the activity, save per-language values and show a
 * success notification before redirecting.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Seo;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Inherits the access-denied helpers and the admin-area routing from BaseAdminController,
    /// which both the view and the JSON failure paths below depend on.
    /// </summary>
    public class ElevGenElevatorController : BaseAdminController
    {
        #region Fields

        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IAddressAttributeParser _addressAttributeParser;
        private readonly IAddressService _addressService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IPictureService _pictureService;
        private readonly IUrlRecordService _urlRecordService;
        /// <summary>
        /// Builds the search, list and edit models so that no action in this controller assembles
        /// view models by hand.
        /// </summary>
        private readonly IElevGenElevatorModelFactory _elevGenElevatorModelFactory;
        /// <summary>
        /// Loads, inserts, updates and deletes elev_gen_elevator entities for the POST actions.
        /// </summary>
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores each injected service in its matching readonly field; no action here reassigns
        /// them.
        /// </summary>
        public ElevGenElevatorController(
            IProductService productService,
            IDateTimeHelper dateTimeHelper,
            IAddressAttributeParser addressAttributeParser,
            IAddressService addressService,
            ICustomerActivityService customerActivityService,
            ICustomerService customerService,
            IGenericAttributeService genericAttributeService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IPictureService pictureService,
            IUrlRecordService urlRecordService,
            IElevGenElevatorModelFactory elevGenElevatorModelFactory,
            IElevGenElevatorService elevGenElevatorService
            )
        {
            _productService = productService;
            _dateTimeHelper = dateTimeHelper;
            _addressAttributeParser = addressAttributeParser;
            _addressService = addressService;
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _genericAttributeService = genericAttributeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _pictureService = pictureService;
            _urlRecordService = urlRecordService;
            _elevGenElevatorModelFactory = elevGenElevatorModelFactory;
            _elevGenElevatorService = elevGenElevatorService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves five localized properties for each entry in model.Locales, keyed by that entry's
        /// LanguageId, so two locale entries cause ten saves and an empty list saves nothing. The
        /// values are tied to the entity, so callers run this only after the entity is inserted or
        /// loaded.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_gen_elevator elevGenElevator, ElevGenElevatorModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenElevator,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenElevator,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenElevator,
                    x => x.StopNames,
                    localized.StopNames,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenElevator,
                    x => x.Electricity,
                    localized.Electricity,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenElevator,
                    x => x.WellBuildOf,
                    localized.WellBuildOf,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends the bare controller URL to the grid page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the grid shell from an empty search model prepared by the factory; the rows
        /// themselves come from the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorSearchModelAsync(new ElevGenElevatorSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/List.cshtml", model);
        }

        /// <summary>
        /// Answers the grid's data request with JSON. A failed permission check returns the
        /// DataTables-shaped denial instead of a view because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenElevatorSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passes a new model with no entity and false as the third argument, whereas a failed
        /// postback re-prepares with true.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(new ElevGenElevatorModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/Create.cshtml", model);
        }

        /// <summary>
        /// When the form carries a "save-continue" field, continueEditing is bound to true. The
        /// action is matched only for posts that carry either the "save" or the "save-continue"
        /// button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevGenElevatorModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCreate))
                return AccessDeniedView();

            //try postBack
            if (ModelState.IsValid)
            {
                // Builds a new entity from the posted model through the admin mapper.
                var elevGenElevator = model.ToEntity<elev_gen_elevator>();
                          
                // Stamps the creation time on the server, replacing any value the mapping
                // produced.
                elevGenElevator.CreatedOnUtc = DateTime.UtcNow;
                // Insertion runs before the activity log and the locales because both use the
                // entity, and the log message formats elevGenElevator.Id.
                await _elevGenElevatorService.InsertElevGenElevatorAsync(elevGenElevator);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenElevator", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenElevator"), elevGenElevator.Id), elevGenElevator);

                //locales
                await UpdateLocalesAsync(elevGenElevator, model);



                // The notification is queued for the page reached by the redirect below.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenElevatorCreatedSuccessfully"));

                // A plain "save" goes back to the grid; "save-continue" opens the new record's
                // edit page by its Id.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevGenElevator.Id });
            }

            //prepare model
            model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id sends the user back to the list instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEdit))
                return AccessDeniedView();

            //try to get an elevator with the specified id
            var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(id);
            if (elevGenElevator == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(null, elevGenElevator, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/Edit.cshtml", model);
        }

        /// <summary>
        /// Unlike Create, this action has no FormValueRequired filter, so any form post to Edit
        /// reaches it; continueEditing is still bound from "save-continue".
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevGenElevatorModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectEdit))
                return AccessDeniedView();

            //try to get an elevator with the specified id
            var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(model.Id);
            // The record is reloaded from model.Id, so an edit to a record deleted meanwhile ends
            // at the list without saving anything.
            if (elevGenElevator == null)
                return RedirectToAction("List");

            //try postBack
            if (ModelState.IsValid)
            {

                // Maps the posted values onto the loaded entity instead of creating a new one, so
                // properties the mapping leaves alone keep their stored values.
                elevGenElevator = model.ToEntity(elevGenElevator);

                // Persistence happens before the log and the locale saves, which use the same
                // entity.
                await _elevGenElevatorService.UpdateElevGenElevatorAsync(elevGenElevator);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenElevator", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenElevator"), elevGenElevator.Id), elevGenElevator);

                //locales
                await UpdateLocalesAsync(elevGenElevator, model);


                // Same redirect choice as Create, based on which button posted the form.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenElevatorUpdatedSuccessfully"));
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevGenElevator.Id });
            }

            //prepare model
            model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(model, elevGenElevator, true);

            // On invalid input, the factory re-prepares the posted model together with the stored
            // entity, and the edit view is shown again.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/Edit.cshtml", model);
        }

        /// <summary>
        /// Accepts only POST, so a plain link cannot trigger deletion; an unknown id silently
        /// returns to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectDelete))
                return AccessDeniedView();

            //try to get an elevator with the specified id
            var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(id);
            if (elevGenElevator == null)
                return RedirectToAction("List");

            // The activity log below still reads Id from the in-memory entity after it has been
            // deleted.
            await _elevGenElevatorService.DeleteElevGenElevatorAsync(elevGenElevator);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenElevator", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenElevator"), elevGenElevator.Id), elevGenElevator);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevGenElevatorDeletedSuccessfully"));

            return RedirectToAction("List");
        }

        /// <summary>
        /// Guarded by the create permission, not a separate one, and shows an empty product search
        /// model inside the popup view.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCreate))
                return AccessDeniedView();

            var model = await _elevGenElevatorModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/ProductLookupAddPopup.cshtml", model);
        }

        /// <summary>
        /// Handles the popup's "save" post only, as required by FormValueRequired.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectCreate))
                return AccessDeniedView();

            // Fetches every selected product in a single call; an empty selection gives an empty
            // array.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // Only the first returned product is passed back to the view, so selecting several
            // products still yields one id and name.
            if (products.Any())
            {
                ViewBag.ProductId = products[0].Id;
                ViewBag.ProductName = products[0].Name;
            }
            // Set whether or not a product was found, telling the view to refresh; the popup is
            // re-rendered with a new empty search model.
            ViewBag.RefreshPage = true;
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevGenElevator/ProductLookupAddPopup.cshtml", new AddProductSearchModel());
        }

        #endregion
    }

}
