/*
 * Serves the admin pages that list, create, edit and delete galmeren_opening records, and every
 * action first checks the ManageGeneralEnteries permission. Listing is split into a GET that
 * returns the search page and a POST that returns the grid rows as JSON from the model factory.
 * The Create and Edit posts map the model onto an entity and save it through
 * IGalmeRenOpeningService. They then write an activity log entry and store the per-language Name,
 * Description and Body values, which are keyed by the saved entity's Id. When validation fails,
 * the factory rebuilds the model and the same view is shown again.
 */
using LinqToDB;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Vendors;
using Nop.Plugin.FenriNia.Ixtetia.Infrastructure;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public partial class GalmeRenOpeningController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores the per-language field values, and only UpdateAttributeLocalesAsync uses it.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Builds the search, list and edit models. As the calls below show,
        /// PrepareGalmeRenOpeningModelAsync takes a model, an entity or both, plus a boolean flag.
        /// </summary>
        private readonly IGalmeRenOpeningModelFactory _elevgalmeRenOpeningModelFactory;
        private readonly IGalmeRenOpeningService _galmeRenOpeningService;

        #endregion

        #region Ctor

        public GalmeRenOpeningController(ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IGalmeRenOpeningModelFactory elevgalmeRenOpeningModelFactory,
            IGalmeRenOpeningService galmeRenOpeningService) 
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevgalmeRenOpeningModelFactory = elevgalmeRenOpeningModelFactory;
            _galmeRenOpeningService = galmeRenOpeningService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves one Name, one Description and one Body value for each entry in model.Locales,
        /// keyed by that entry's LanguageId. An empty Locales list saves nothing. It is called
        /// after the insert or update, so the entity already has its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(galmeren_opening galmeRenOpening, GalmeRenOpeningModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenOpening,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenOpening,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(galmeRenOpening,
                    x => x.Body,
                    localized.Body,
                    localized.LanguageId);
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Returns only the search page shell. The rows come afterwards from the POST overload of
        /// List below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            var model = await _elevgalmeRenOpeningModelFactory.PrepareGalmeRenOpeningSearchModelAsync(new GalmeRenOpeningSearchModel());
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenOpening/List.cshtml", model);
        }

        /// <summary>
        /// Called by the data grid on the List page. A denied request is answered with the
        /// DataTables JSON form rather than a view, because this caller reads JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(GalmeRenOpeningSearchModel searchModel)
        {
            //prepare model
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();
            var model = await _elevgalmeRenOpeningModelFactory.PrepareGalmeRenOpeningListModelAsync(searchModel);
            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            // There is no entity yet, so the factory builds the model from an empty
            // GalmeRenOpeningModel alone.
            var model = await _elevgalmeRenOpeningModelFactory.PrepareGalmeRenOpeningModelAsync(new GalmeRenOpeningModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenOpening/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was sent with the
        /// save-continue button. That flag decides whether the redirect goes to List or back to
        /// Edit.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(GalmeRenOpeningModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Invalid input skips every write and falls through to redisplay the form.
            if (ModelState.IsValid)
            {
                // Creates a new entity from the posted fields through the admin mapper extension.
                var galmeRenOpening = model.ToEntity<galmeren_opening>();
                // After the insert, the new Id fills the {0} placeholder in the activity log
                // template and also keys the locale rows saved below.
                await _galmeRenOpeningService.InsertGalmeRenOpeningAsync(galmeRenOpening);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGalmeRenOpening", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenOpening"), galmeRenOpening.Id), galmeRenOpening);

                await UpdateAttributeLocalesAsync(galmeRenOpening, model);

                _notificationService.SuccessNotification(await 
                    _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenOpeningCreatedSuccessfully"));

                if (!continueEditing)
                    return RedirectToAction("List");

                // Going back to Edit by Id works only because the insert has already filled in
                // galmeRenOpening.Id.
                return RedirectToAction("Edit", new { id = galmeRenOpening.Id });
            }

            // Passing the posted model back keeps what the user typed. The third argument is true
            // on these redisplays and false on the first load.
            model = await _elevgalmeRenOpeningModelFactory.PrepareGalmeRenOpeningModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenOpening/Create.cshtml", model);
        }

        /// <summary>
        /// An id that the service does not find sends the user back to List instead of showing an
        /// empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var galmeRenOpening = await _galmeRenOpeningService.GetGalmeRenOpeningByIdAsync(id);
            if (galmeRenOpening == null)
                return RedirectToAction("List");

            // Here the model argument is null and only the stored entity is given, so the factory
            // builds the form from the record.
            var model = await _elevgalmeRenOpeningModelFactory.PrepareGalmeRenOpeningModelAsync(null, galmeRenOpening, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenOpening/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action match only posts that carry a save or save-continue
        /// field, so other submit buttons on the Edit form are not routed here.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(GalmeRenOpeningModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // The record is loaded again from model.Id. If it no longer exists, the user goes to
            // List before validation is checked.
            var galmeRenOpening = await _galmeRenOpeningService.GetGalmeRenOpeningByIdAsync(model.Id);
            if (galmeRenOpening == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // This overload copies the posted values onto the already loaded instance instead
                // of creating a new entity, so the update targets the existing row.
                galmeRenOpening = model.ToEntity(galmeRenOpening);
                await _galmeRenOpeningService.UpdateGalmeRenOpeningAsync(galmeRenOpening);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGalmeRenOpening", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenOpening"), galmeRenOpening.Id), galmeRenOpening);

                // The locales are saved after the update, so a failure in the main update leaves
                // them unchanged.
                await UpdateAttributeLocalesAsync(galmeRenOpening, model);

                _notificationService.SuccessNotification(await 
                    _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenOpeningUpdatedSuccessfully"));
                
                // A redirect is returned in both cases, so reloading the resulting page does not
                // send the form again.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = galmeRenOpening.Id });
            }

            //prepare model
            model = await _elevgalmeRenOpeningModelFactory.PrepareGalmeRenOpeningModelAsync(model, galmeRenOpening, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenOpening/Edit.cshtml", model);
        }

        /// <summary>
        /// Only POST requests reach this action. The record is looked up first, so an unknown id
        /// returns to List without calling the delete.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var galmeRenOpening = await _galmeRenOpeningService.GetGalmeRenOpeningByIdAsync(id);
            if (galmeRenOpening == null)
                return RedirectToAction("List");

            // Any exception from the delete, the logging or the success notice is shown as an
            // error notification. The user is then returned to the Edit page by the Id that was
            // read before the delete.
            try
            {
                // The log entry below is written only if this call returns without throwing.
                await _galmeRenOpeningService.DeleteGalmeRenOpeningAsync(galmeRenOpening);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteGalmeRenOpening", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenOpening"), galmeRenOpening.Id), galmeRenOpening);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenOpeningDeletedSuccessfully"));
                
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = galmeRenOpening.Id });
            }
        }

        #endregion
    }
}
