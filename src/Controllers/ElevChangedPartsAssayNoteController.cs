/*
 * Gives admin users create, read, update and delete screens for changed-parts assay notes and for
 * the detail rows under each note. Each action checks a permission first, loads the entity by id
 * where one is needed, maps between view model and entity, saves through the note or detail
 * service, writes an activity log entry and then saves the localized Note values for each
 * language. The model factory builds every view model, whether from a blank model, a stored entity
 * or a posted model that failed validation. Detail rows are handled through popup views and a JSON
 * grid, and a detail row can only be shown or edited while its parent note, found through
 * ElevChangedPartsAssayNoteId, still exists. All six detail actions check the same Create
 * permission.
 */
using System;
using System.Linq.Expressions;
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
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    // Controller for managing notes related to changed parts in elevator assay procedures

    public class ElevChangedPartsAssayNoteController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Each field is set once by the constructor and never reassigned, so every request uses
        /// the same service instances for its whole lifetime.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds every view model this controller returns: from an empty model for create pages,
        /// from a stored entity for edit pages, or from the posted model when validation fails.
        /// </summary>
        private readonly IElevChangedPartsAssayNoteModelFactory _elevChangedPartsAssayNoteModelFactory;
        /// <summary>
        /// Reads and writes parent note records; detail actions also use it to check that the
        /// parent note exists.
        /// </summary>
        private readonly IElevChangedPartsAssayNoteService _elevChangedPartsAssayNoteService;
        /// <summary>
        /// Reads and writes detail rows, each linked to a parent note by
        /// ElevChangedPartsAssayNoteId.
        /// </summary>
        private readonly IElevChangedPartsAssayNoteDetailService _elevChangedPartsAssayNoteDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        #endregion
        #region Ctor

        /// <summary>
        /// Dependency injection resolves each parameter by type, so the order of the parameters
        /// does not need to match the order of the assignments below.
        /// </summary>
        public ElevChangedPartsAssayNoteController(
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevChangedPartsAssayNoteModelFactory elevChangedPartsAssayNoteModelFactory,
            IElevChangedPartsAssayNoteDetailService elevChangedPartsAssayNoteDetailService,
            IElevChangedPartsAssayNoteService elevChangedPartsAssayNoteService,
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
            _elevChangedPartsAssayNoteModelFactory = elevChangedPartsAssayNoteModelFactory;
            _elevChangedPartsAssayNoteService = elevChangedPartsAssayNoteService;
            _elevChangedPartsAssayNoteDetailService = elevChangedPartsAssayNoteDetailService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Attributes Locales

        /// <summary>
        /// Saves one localized Note value for each entry in model.Locales, keyed by the entity and
        /// that entry's LanguageId. For example, locales for languages 1 and 2 make two save calls;
        /// an empty Locales list saves nothing and leaves only the Note stored on the entity.
        /// Callers run this after the insert or update, so the entity already has its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote, ElevChangedPartsAssayNoteModel model)
        {
            foreach (var localized in model.Locales)
            {
                // The selector x => x.Note names the property whose translation is stored, so Note
                // is the only field localized here.
                await _localizedEntityService.SaveLocalizedValueAsync(elevChangedPartsAssayNote,
                    x => x.Note,
                    localized.Note,
                    localized.LanguageId);
            }
        }

        #endregion

        /// <summary>
        /// Does the same per-language Note save for detail rows; it needs its own method because
        /// the entity and model types are different.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail, ElevChangedPartsAssayNoteDetailModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevChangedPartsAssayNoteDetail,
                    x => x.Note,
                    localized.Note,
                    localized.LanguageId);
            }
        }

        #region Methods

        // Redirects to the List action when accessing the Index action
        public virtual IActionResult Index()
        {
            // Index has no view of its own, so any request for it ends on the list page.
            return RedirectToAction("List");
        }

        /// <summary>
        /// Handles the List action to display the list of elevator changed parts assay notes.
        /// </summary>
        /// <returns>The IActionResult representing the view.</returns>
        public virtual async Task<IActionResult> List()
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteList))
                return AccessDeniedView();

            // Prepare the search model and pass it to the view
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteSearchModelAsync(new ElevChangedPartsAssayNoteSearchModel());
            // The full plugin path is given because the view lives in the plugin's folder, not in
            // the admin area's default view folders.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/List.cshtml", model);
        }

        // Handles the ElevChangedPartsAssayNoteList action to load the data for the datatable
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteList(ElevChangedPartsAssayNoteSearchModel searchModel)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteList))
                return await AccessDeniedDataTablesJson();

            // Prepare the list model and return it as JSON
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteListModelAsync(searchModel);

            // The grid reads this JSON. On a failed permission check the action returns
            // AccessDeniedDataTablesJson, so the grid still gets JSON and not an HTML page.
            return Json(model);
        }

        // Handles the Create action to display the view for creating a new elevator changed parts assay note
        public virtual async Task<IActionResult> Create()
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return AccessDeniedView();

            // Prepare the view model and pass it to the view
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(new ElevChangedPartsAssayNoteModel(), null);

            // The factory receives a null entity here, so it builds a blank model with no stored
            // values.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/Create.cshtml", model);
        }

        // Handles the Create action with POST method to create a new elevator changed parts assay note
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevChangedPartsAssayNoteModel model, bool continueEditing)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return AccessDeniedView();

            // On validation errors, nothing is inserted, logged or localized; control goes to the
            // re-render below.
            if (ModelState.IsValid)
            {
                // Create a new entity from the view model
                var elevChangedPartsAssayNote = model.ToEntity<elev_changed_parts_assay_note>();

                // Insert the entity into the database
                await _elevChangedPartsAssayNoteService.InsertElevChangedPartsAssayNoteAsync(elevChangedPartsAssayNote);

                // Log the activity
                await _customerActivityService.InsertActivityAsync("AddNewElevChangedPartsAssayNote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevChangedPartsAssayNote"), elevChangedPartsAssayNote.Id), elevChangedPartsAssayNote);


                // Locales are saved only after the insert, because each localized value is keyed
                // to the entity's Id that the insert gives it.
                await UpdateAttributeLocalesAsync(elevChangedPartsAssayNote, model);

                // Show a success notification and redirect to the appropriate page
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevChangedPartsAssayNoteCreatedSuccessfully"));

                // For example, the form's "save-continue" button sets continueEditing to true and
                // opens Edit for the new Id. The plain save button goes back to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.Id }) : RedirectToAction("List");
            }

            // If the model is not valid, prepare the view model again and pass it to the view
            model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(model, null, true);

            // The posted values come back on the Create page together with data the factory fills
            // in again; no entity has been created at this point.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/Create.cshtml", model);
        }

        // Handles the Edit action to display the view for editing an existing elevator changed parts assay note
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteEdit))
                return AccessDeniedView();

            // Try to get the elevator changed parts assay note with the specified ID
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(id);

            // An unknown or removed id redirects to the list instead of showing an empty edit
            // page.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // Prepare the view model and pass it to the view
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(null, elevChangedPartsAssayNote);

            // The factory gets a null model and the stored entity, so the page starts from the
            // saved values.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/Edit.cshtml", model);
        }

        // Handles the Edit action with POST method to update an existing elevator changed parts assay note
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevChangedPartsAssayNoteModel model, bool continueEditing)
        {
            // Check if the current user has the required permission

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteEdit))
                return AccessDeniedView();

            // Try to get the elevator changed parts assay note with the specified ID
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(model.Id);

            // The note is looked up before validation, so a posted Id that does not exist never
            // reaches the update call.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");
            if (ModelState.IsValid)
            {
                // Copies the mapped model fields onto the loaded entity instance, so fields the
                // mapping leaves out keep their stored values.
                elevChangedPartsAssayNote = model.ToEntity(elevChangedPartsAssayNote);
                // The update runs before the log entry and the locale save. If it throws, neither
                // of those happens.
                await _elevChangedPartsAssayNoteService.UpdateElevChangedPartsAssayNoteAsync(elevChangedPartsAssayNote);
                // Log the activity
                await _customerActivityService.InsertActivityAsync("EditElevChangedPartsAssayNote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevChangedPartsAssayNote"), elevChangedPartsAssayNote.Id), elevChangedPartsAssayNote);


                // Per-language Note values are rewritten for every locale in the posted model,
                // after the main record has been updated.
                await UpdateAttributeLocalesAsync(elevChangedPartsAssayNote, model);

                // Show a success notification and redirect to the appropriate page
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevChangedPartsAssayNoteUpdatedSuccessfully"));

                // The same continueEditing choice as in Create decides between staying on Edit and
                // going back to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.Id }) : RedirectToAction("List");
            }

            // If the model is not valid, prepare the view model again and pass it to the view
            model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteModelAsync(model, elevChangedPartsAssayNote, true);

            // On validation failure, the posted model and the loaded entity both go to the
            // factory, so the page can show the user's input next to stored data.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/Edit.cshtml", model);
        }

        // Handles the Delete action
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteDelete))
                return AccessDeniedView();

            // The note is loaded first so that a missing id can be handled before any delete is
            // tried.
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(id);
            // Deleting an id that does not exist does nothing more than redirect to the list.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // The try block covers the delete, the log entry and the success message, so an
            // exception in any of them lands in the catch.
            try
            {
                // After the delete, the entity object is still in memory, so the log entry below
                // can still read its Id.
                await _elevChangedPartsAssayNoteService.DeleteElevChangedPartsAssayNoteAsync(elevChangedPartsAssayNote);

                // Log the activity
                await _customerActivityService.InsertActivityAsync("DeleteElevChangedPartsAssayNote", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevChangedPartsAssayNote"), elevChangedPartsAssayNote.Id), elevChangedPartsAssayNote);

                // The success message is queued only after both the delete and the log entry have
                // finished.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevChangedPartsAssayNoteDeletedSuccessfully"));

                // After a successful delete the user lands on the list, because the note's edit
                // page no longer applies.
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The exception is shown to the user as an error notification instead of being
                // thrown on.
                await _notificationService.ErrorNotificationAsync(exc);

                // On failure the user goes back to this note's Edit page, using the Id from the
                // entity loaded before the delete was tried.
                return RedirectToAction("Edit", new { id = elevChangedPartsAssayNote.Id });
            }
        }

        #endregion

        #region Elevator Changed Parts Assay Note Detail

        /// <summary>
        /// Returns the detail rows of one note as JSON for a grid. If the parent note is missing,
        /// this action throws an ArgumentException, while the popup actions redirect instead.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetails(ElevChangedPartsAssayNoteDetailSearchModel searchModel)
        {

            // Uses the Create permission and returns grid-shaped JSON on denial, as the main list
            // action does.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return await AccessDeniedDataTablesJson();

            // The parent id comes from the posted search model. A missing parent ends the request
            // with an exception, not an empty result.
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(searchModel.ElevChangedPartsAssayNoteId)
                ?? throw new ArgumentException("No elevChangedPartsAssayNote found with the specified id");

            // The factory receives the loaded parent entity together with the search model to
            // build the detail list.
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteDetailListModelAsync(searchModel, elevChangedPartsAssayNote);

            // The factory's list model is sent unchanged as JSON.
            return Json(model);
        }

        /// <summary>
        /// Opens the popup for adding a detail row under the note whose id is given.
        /// </summary>
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailCreatePopup(int elevChangedPartsAssayNoteId)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return AccessDeniedView();

            // The parent must exist before a popup for a new child row is shown.
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(elevChangedPartsAssayNoteId);

            // An unknown parent id sends the popup to the list page instead.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // The factory gets a new empty detail model, the parent and a null detail, so it
            // builds a blank form tied to that parent.
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteDetailModelAsync(new ElevChangedPartsAssayNoteDetailModel(), elevChangedPartsAssayNote, null);

            // The popup view is returned directly; on GET there is no save and no refresh flag.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Saves a new detail row from the popup form. The parent is checked through the posted
        /// ElevChangedPartsAssayNoteId before validation is looked at.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailCreatePopup(ElevChangedPartsAssayNoteDetailModel model)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return AccessDeniedView();

            // The parent id comes from the posted form, so a stale or changed id is caught here.
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(model.ElevChangedPartsAssayNoteId);

            // A missing parent stops the save before anything is written.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // Invalid input skips the insert and re-renders the popup with the factory-prepared
            // model.
            if (ModelState.IsValid)
            {
                // ToEntity creates a new detail entity from the posted model, including its parent
                // id.
                var elevChangedPartsAssayNoteDetail = model.ToEntity<elev_changed_parts_assay_note_detail>();
                // The insert comes first, so the new row's Id is set before the log entry and the
                // locale save use it.
                await _elevChangedPartsAssayNoteDetailService.InsertElevChangedPartsAssayNoteDetailAsync(elevChangedPartsAssayNoteDetail);
                // The log message is formatted with the new detail row's Id.
                await _customerActivityService.InsertActivityAsync("AddNewElevChangedPartsAssayNoteDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevChangedPartsAssayNoteDetail"), elevChangedPartsAssayNoteDetail.Id), elevChangedPartsAssayNoteDetail);

                // Per-language Note values for the new row are saved last, keyed to the Id it just
                // received.
                await UpdateLocalesAsync(elevChangedPartsAssayNoteDetail, model);

                // On success the same popup view is returned with RefreshPage set, so the view can
                // tell that the save went through; there is no redirect.
                ViewBag.RefreshPage = true;
                // The posted model is returned as it is, because the popup only needs the flag at
                // this point.
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup.cshtml", model);
            }

            // On failure the factory rebuilds the model from the posted values and the parent,
            // with a null detail, so the form reopens with the user's input.
            model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteDetailModelAsync(model, elevChangedPartsAssayNote, null, true);

            // The popup shows again without RefreshPage, so a failed save keeps the popup open.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Opens the edit popup for one detail row. It loads the row first and then its parent
        /// through the row's stored ElevChangedPartsAssayNoteId.
        /// </summary>
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailEditPopup(int id)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return AccessDeniedView();

            // The detail id in the route is the only input; the parent is taken from the loaded
            // row.
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetElevChangedPartsAssayNoteDetailByIdAsync(id);

            // A missing detail row redirects to the list.
            if (elevChangedPartsAssayNoteDetail == null)
                return RedirectToAction("List");

            // The parent id is read from the stored row, not from the request.
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(elevChangedPartsAssayNoteDetail.ElevChangedPartsAssayNoteId);

            // A row whose parent is gone is also sent to the list, so orphan rows cannot be
            // edited.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // The factory gets a null model, the parent and the detail, so the form starts from
            // the stored values.
            var model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteDetailModelAsync(null, elevChangedPartsAssayNote, elevChangedPartsAssayNoteDetail);

            // The edit popup view receives the model built from stored data.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Saves changes to a detail row from the edit popup, after checking again that the row and
        /// its parent both exist.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailEditPopup(ElevChangedPartsAssayNoteDetailModel model)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))

                return AccessDeniedView();

            // The row is found by the posted model.Id.
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetElevChangedPartsAssayNoteDetailByIdAsync(model.Id);

            // A posted Id with no matching row redirects before anything is written.
            if (elevChangedPartsAssayNoteDetail == null)
                return RedirectToAction("List");

            // The parent is taken from the stored row's ElevChangedPartsAssayNoteId, not from the
            // posted model.
            var elevChangedPartsAssayNote = await _elevChangedPartsAssayNoteService.GetElevChangedPartsAssayNoteByIdAsync(elevChangedPartsAssayNoteDetail.ElevChangedPartsAssayNoteId);

            // A missing parent stops the update.
            if (elevChangedPartsAssayNote == null)
                return RedirectToAction("List");

            // Invalid input skips the update and re-renders with both the parent and the stored
            // row.
            if (ModelState.IsValid)
            {
                // The mapped fields are copied onto the loaded row, so fields the mapping leaves
                // out keep their stored values.
                elevChangedPartsAssayNoteDetail = model.ToEntity(elevChangedPartsAssayNoteDetail);
                // The update runs before the log entry and the locale save; an exception here
                // stops both.
                await _elevChangedPartsAssayNoteDetailService.UpdateElevChangedPartsAssayNoteDetailAsync(elevChangedPartsAssayNoteDetail);

                // The log entry uses the Id of the updated row.
                await _customerActivityService.InsertActivityAsync("EditElevChangedPartsAssayNoteDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevChangedPartsAssayNoteDetail"), elevChangedPartsAssayNoteDetail.Id), elevChangedPartsAssayNoteDetail);
                // Localized Note values are rewritten for each locale in the posted model.
                await UpdateLocalesAsync(elevChangedPartsAssayNoteDetail, model);

                // As in the create popup, RefreshPage on the returned view marks a successful
                // save.
                ViewBag.RefreshPage = true;
                // The posted model is returned with the flag, with no redirect.
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup.cshtml", model);
            }

            // The factory gets the posted model, the parent and the stored row, so the form
            // reopens with the user's input.
            model = await _elevChangedPartsAssayNoteModelFactory.PrepareElevChangedPartsAssayNoteDetailModelAsync(model, elevChangedPartsAssayNote, elevChangedPartsAssayNoteDetail, true);

            // The popup stays open without RefreshPage after a failed save.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Deletes one detail row, called from the grid by POST. A missing row throws an
        /// ArgumentException instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevChangedPartsAssayNoteDetailDelete(int id)
        {
            // Check if the current user has the required permission
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceChangedPartsAssayNoteCreate))
                return AccessDeniedView();

            // The lookup fails loudly for an unknown id, so the caller gets an error response and
            // not a silent success.
            var elevChangedPartsAssayNoteDetail = await _elevChangedPartsAssayNoteDetailService.GetElevChangedPartsAssayNoteDetailByIdAsync(id)
                ?? throw new ArgumentException("No elevChangedPartsAssayNoteDetail found with the specified id");

            // The delete runs before the log entry; if it throws, no log entry is written.
            await _elevChangedPartsAssayNoteDetailService.DeleteElevChangedPartsAssayNoteDetailAsync(elevChangedPartsAssayNoteDetail);
            // The deleted row's Id is still readable from the in-memory entity for the log
            // message.
            await _customerActivityService.InsertActivityAsync("DeleteElevChangedPartsAssayNoteDetail", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevChangedPartsAssayNoteDetail"), elevChangedPartsAssayNoteDetail.Id), elevChangedPartsAssayNoteDetail);


            // Returns a JSON null body, which is enough for the grid caller to know the request
            // finished.
            return new NullJsonResult();
        }
        #endregion


    }
}
