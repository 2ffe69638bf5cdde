/*
 * Admin pages and JSON endpoints for creating, editing and deleting additional-work records and
 * the detail rows that belong to each one. GET actions ask the model factory for a view model and
 * render a plugin view. POST actions check ModelState, map the posted model onto an entity with
 * ToEntity, save it through the matching service, write an activity-log entry, then store
 * per-language values. After that they either redirect, re-render the form, or, for detail popups,
 * re-render with ViewBag.RefreshPage set. Every action except Index and the final dropdown lookup
 * checks the same permission before doing anything else.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Controllers;
using Nop.Core.Domain.Customers;
using Nop.Web.Framework.Mvc;
using Microsoft.AspNetCore.Http;

using Nop.Services.Catalog;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Web.Areas.Admin.Models.Catalog;

using Microsoft.AspNetCore.Hosting;

using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Models;

using Microsoft.AspNetCore.Routing;

using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Derives from the admin base controller, which supplies the AccessDeniedView and
    /// AccessDeniedDataTablesJson helpers used below.
    /// </summary>
    public class ElevAdditionalWorkController : BaseAdminController
    {
        #region Fields
        /// <summary>
        /// Receives one log entry after each successful insert, update or delete. The message text
        /// comes from a localized resource formatted with the entity Id.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only by the two locale helpers to store per-language values against an entity.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds every view model and grid list model returned here. The only model this
        /// controller assembles by itself is the dropdown list in the last action.
        /// </summary>
        private readonly IElevAdditionalWorkModelFactory _elevAdditionalWorkModelFactory;
        /// <summary>
        /// Loads and persists the parent records. Detail actions also use it to confirm that the
        /// parent of a detail row still exists.
        /// </summary>
        private readonly IElevAdditionalWorkService _elevAdditionalWorkService;
        /// <summary>
        /// Loads and persists the detail rows that hang off a parent record.
        /// </summary>
        private readonly IElevAdditionalWorkDetailService _elevAdditionalWorkDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependencies arrive through constructor injection and are only stored here; nothing is
        /// resolved later.
        /// </summary>
        public ElevAdditionalWorkController(ICustomerActivityService customerActivityService,
                                   ILocalizationService localizationService,
                                   ILocalizedEntityService localizedEntityService,
                                   INotificationService notificationService,
                                   IPermissionService permissionService,
                                   ISettingService settingService,
                                   IElevAdditionalWorkModelFactory elevAdditionalWorkModelFactory,
                                   IElevAdditionalWorkDetailService elevAdditionalWorkDetailService,
                                   IElevAdditionalWorkService elevAdditionalWorkService,
                                   IGenericAttributeService genericAttributeService,

                                   IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevAdditionalWorkModelFactory = elevAdditionalWorkModelFactory;
            _elevAdditionalWorkService = elevAdditionalWorkService;
            _elevAdditionalWorkDetailService = elevAdditionalWorkDetailService;
            _genericAttributeService = genericAttributeService;

            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves four localized text properties for each posted locale entry, keyed by entity and
        /// LanguageId. An empty Locales collection stores nothing. Create calls this only after the
        /// insert, so the entity passed in already has its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_additional_work elevAdditionalWork, ElevAdditionalWorkModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.PaymentCondition,
                    localized.PaymentCondition,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Same pattern as the parent locale helper, but the detail row has only two localized
        /// properties: Name and Description.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_additionalwork_detail elevAdditionalWorkDetail, ElevAdditionalWorkDetailModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWorkDetail,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWorkDetail,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The bare controller route sends the browser to the grid page, which does its own
        /// permission check.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders only the empty search form. The grid rows are fetched afterwards from
        /// ElevAdditionalWorkList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkSearchModelAsync(new ElevAdditionalWorkSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/List.cshtml", model);
        }

        /// <summary>
        /// Serves the grid's data request. Denial returns the DataTables JSON form rather than a
        /// view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkList(ElevAdditionalWorkSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return await AccessDeniedDataTablesJson();

            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Blank form: the factory gets a new model, no entity, and false. The failed-POST path
        /// calls the same method with true instead.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(new ElevAdditionalWorkModel(), null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true when the form was submitted through the button named
        /// save-continue. That choice decides where a successful save redirects.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevAdditionalWorkModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Creates a new entity from the posted model. The creation time is stamped here in
                // UTC and is set nowhere else in this controller.
                var elevAdditionalWork = model.ToEntity<elev_additional_work>();
                elevAdditionalWork.CreatedOnUtc = DateTime.UtcNow;


                // The insert must run before the activity log and the locale save below, because
                // both use the entity's Id.
                await _elevAdditionalWorkService.InsertElevAdditionalWorkAsync(elevAdditionalWork);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevAdditionalWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevAdditionalWork"), elevAdditionalWork.Id), elevAdditionalWork);


                // Localized values are written only after the main record exists. A failure here
                // leaves the record saved without its translations.
                await UpdateAttributeLocalesAsync(elevAdditionalWork, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevAdditionalWorkCreatedSuccessfully"));

                // A plain save returns to the grid. Save-continue opens the Edit page of the newly
                // created record, using the Id assigned by the insert.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevAdditionalWork.Id });
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id does not produce an error page; it silently redirects to the grid.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a ElevAdditionalWork with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(id);
            // No record with this id: go back to the grid.
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(null, elevAdditionalWork, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/Edit.cshtml", model);
        }


        /// <summary>
        /// FormValueRequired limits this overload to posts that carry a save or save-continue
        /// field, so other buttons posting to Edit do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevAdditionalWorkModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a ElevAdditionalWork with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(model.Id);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded instance rather than creating a new
                // entity, so the update targets the existing record.
                elevAdditionalWork = model.ToEntity(elevAdditionalWork);

                await _elevAdditionalWorkService.UpdateElevAdditionalWorkAsync(elevAdditionalWork);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevAdditionalWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevAdditionalWork"), elevAdditionalWork.Id), elevAdditionalWork);


                // Locales are rewritten on every successful edit for each posted language.
                await UpdateAttributeLocalesAsync(elevAdditionalWork, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevAdditionalWorkUpdatedSuccessfully"));

                // Same redirect rule as Create: save goes to List, save-continue stays on Edit.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevAdditionalWork.Id });
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(model, elevAdditionalWork, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes a parent record. The log entry and success notice sit inside the try, so any
        /// exception in delete, logging or notification lands in the catch and sends the user back
        /// to Edit.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a ElevAdditionalWork with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(id);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            try
            {
                // Whatever the service does with the detail rows of this record is not decided
                // here.
                await _elevAdditionalWorkService.DeleteElevAdditionalWorkAsync(elevAdditionalWork);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevAdditionalWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevAdditionalWork"), elevAdditionalWork.Id), elevAdditionalWork);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevAdditionalWorkDeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                // The exception is shown as an error notification instead of propagating. The user
                // then returns to the Edit page of the record that could not be deleted.
                await _notificationService.ErrorNotificationAsync(exc);

                return RedirectToAction("Edit", new { id = elevAdditionalWork.Id });
            }
        }

        /// <summary>
        /// Supplies the detail grid shown on a parent's Edit page. Unlike the page actions, a
        /// missing parent throws ArgumentException instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetails(ElevAdditionalWorkDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return await AccessDeniedDataTablesJson();

            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(searchModel.ElevAdditionalWorkId)
                ?? throw new ArgumentException("No elevAdditionalWork found with the specified id");

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailListModelAsync(searchModel, elevAdditionalWork);

            return Json(model);
        }

        /// <summary>
        /// Opens the create popup for a new detail row. The parent must exist, and the factory
        /// receives the parent with a null detail.
        /// </summary>
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailCreatePopup(int elevAdditionalWorkId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a elevAdditionalWork with the specified id

            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(elevAdditionalWorkId);
            // Unknown parent id: the popup redirects to the grid.
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(new ElevAdditionalWorkDetailModel(), elevAdditionalWork, null, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// The parent is found through the ElevAdditionalWorkId posted with the form. A missing
        /// parent redirects to the grid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailCreatePopup(ElevAdditionalWorkDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a elevAdditionalWork with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(model.ElevAdditionalWorkId);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Builds a new detail entity straight from the posted model.
                var elevAdditionalWorkDetail = model.ToEntity<elev_additionalwork_detail>();

                await _elevAdditionalWorkDetailService.InsertElevAdditionalWorkDetailAsync(elevAdditionalWorkDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevAdditionalWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevAdditionalWorkDetail"), elevAdditionalWorkDetail.Id), elevAdditionalWorkDetail);


                // Localized Name and Description are saved after the insert, because they refer to
                // the new row.
                await UpdateLocalesAsync(elevAdditionalWorkDetail, model);

                // On success the popup is rendered again with this flag set instead of
                // redirecting. The posted model is returned as it is.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailCreatePopup.cshtml", model);
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(model, elevAdditionalWork, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Loads the detail row first, then its parent through the row's stored
        /// ElevAdditionalWorkId. If either is missing, the popup redirects to the grid.
        /// </summary>
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a elevAdditionalWorkDetail with the specified id
            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailByIdAsync(id);
            if (elevAdditionalWorkDetail == null)
                return RedirectToAction("List");

            //try to get a elevAdditionalWork with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(elevAdditionalWorkDetail.ElevAdditionalWorkId);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(null, elevAdditionalWork, elevAdditionalWorkDetail, false);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// The parent is taken from the stored detail row, not from the posted form, so the parent
        /// link is checked against saved data.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailEditPopup(ElevAdditionalWorkDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            //try to get a elevAdditionalWorkDetail with the specified id
            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailByIdAsync(model.Id);
            if (elevAdditionalWorkDetail == null)
                return RedirectToAction("List");

            //try to get a elevAdditionalWork with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(elevAdditionalWorkDetail.ElevAdditionalWorkId);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded detail row rather than creating a new
                // entity.
                elevAdditionalWorkDetail = model.ToEntity(elevAdditionalWorkDetail);
                await _elevAdditionalWorkDetailService.UpdateElevAdditionalWorkDetailAsync(elevAdditionalWorkDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevAdditionalWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevAdditionalWorkDetail"), elevAdditionalWorkDetail.Id), elevAdditionalWorkDetail);

                // Per-language values are saved after the row update.
                await UpdateLocalesAsync(elevAdditionalWorkDetail, model);

                // Same success handling as the create popup: re-render with RefreshPage set.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailEditPopup.cshtml", model);
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(model, elevAdditionalWork, elevAdditionalWorkDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Called from the detail grid. An unknown id throws ArgumentException. There is no
        /// try/catch, so a failed delete propagates instead of becoming a notification.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageElevatorCollectAdditionalWork))
                return AccessDeniedView();

            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailByIdAsync(id)
                ?? throw new ArgumentException("No elevAdditionalWorkDetail found with the specified id");

            // The row is deleted before the log entry is written. The log message still reads the
            // Id from the in-memory object.
            await _elevAdditionalWorkDetailService.DeleteElevAdditionalWorkDetailAsync(elevAdditionalWorkDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevAdditionalWorkDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevAdditionalWorkDetail"), elevAdditionalWorkDetail.Id), elevAdditionalWorkDetail);

            // Returns NullJsonResult because the grid caller needs no data back, only a completed
            // request.
            return new NullJsonResult();
        }

        /// <summary>
        /// Returns id/name pairs for a dropdown. No permission check runs here. A null or empty id
        /// throws ArgumentNullException, and a non-numeric id makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public virtual async Task<IActionResult> GetElevAdditionalWorkDetailsByElevAdditionalWorkId(string elevAdditionalWorkId, bool? addSelectStateItem, bool? addAsterisk)
        {
            if (string.IsNullOrEmpty(elevAdditionalWorkId))
                throw new ArgumentNullException(nameof(elevAdditionalWorkId));

            // An id that converts but matches no record yields a null parent. That leads to an
            // empty list rather than an error.
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(Convert.ToInt32(elevAdditionalWorkId));
            var elevAdditionalWorkDetails = elevAdditionalWork != null
                ? (await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(elevAdditionalWork.Id)).ToList()
                : new List<elev_additionalwork_detail>();
            // Projects each detail row to an anonymous object with id and name. The placeholders
            // inserted below use the same property names and types, so they share this element
            // type.
            var result = elevAdditionalWorkDetails.Select(s => new { id = s.Id, name = s.Name }).ToList();
            // The asterisk option takes priority: it is placed first, and no other placeholder is
            // added.
            if (addAsterisk.HasValue && addAsterisk.Value)
            {
                //asterisk
                result.Insert(0, new { id = 0, name = "*" });
            }
            else
            {
                // Missing parent: the only entry is a placeholder. It is the SelectState text when
                // addSelectStateItem is true, otherwise the Other text. Example: an unknown id
                // with addSelectStateItem true returns [{0, SelectState}].
                if (elevAdditionalWork == null)
                {
                    //select state
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                    else
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                }
                else
                {
                    // Parent exists but has no detail rows: the Other placeholder is added
                    // whatever addSelectStateItem says. With three rows and addSelectStateItem
                    // true the result has four entries, SelectState first. With it false or null,
                    // just the three rows are returned.
                    if (!result.Any())
                    {
                        result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.Other") });
                    }
                    else
                    {
                        //select state item
                        if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                            result.Insert(0, new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Address.SelectState") });
                    }
                }
            }

            // Serialized with the property names id and name exactly as given in the anonymous
            // objects above.
            return Json(result);
        }
        #endregion
    }
}
