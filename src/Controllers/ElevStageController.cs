/*
 * Admin back-office controller for elev stages and their stage details. The page actions (List,
 * Create, Edit) render Razor views from models built by IElevStageModelFactory. The grid endpoints
 * return the factory's list models as JSON. Saves go through IElevStageService and
 * IElevStageDetailService, and each successful write is followed by an activity log entry and,
 * where the model carries locales, localized values. Each action checks a permission before
 * loading any data. Posted dates are converted from local time to UTC before an entity is stored.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Helpers;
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
    /// <summary>
    /// Page actions answer a permission denial with AccessDeniedView, while the JSON grid endpoints
    /// answer it with AccessDeniedDataTablesJson. A denied request never reaches the services.
    /// </summary>
    public class ElevStageController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Dependencies injected through the constructor; the controller holds no other state, so
        /// each action works only from its arguments, the posted form and these services.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;

        /// <summary>
        /// The factory builds view models and grid data, while the two plugin services load,
        /// insert, update and delete stage and stage-detail entities.
        /// </summary>
        private readonly IElevStageModelFactory _elevStageModelFactory;
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Used for every conversion of a posted local date into the UTC value that is stored on a
        /// stage or a stage detail.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        public ElevStageController(IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevStageModelFactory elevStageModelFactory,
            IElevStageDetailService elevStageDetailService,
            IElevStageService elevStageService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevStageModelFactory = elevStageModelFactory;
            _elevStageService = elevStageService;
            _elevStageDetailService = elevStageDetailService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves one localized Name per entry in model.Locales, keyed by that entry's LanguageId;
        /// an empty Locales list writes nothing. It is called only after the stage has been
        /// inserted or updated, since the values are attached to the stored entity.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_stage elevStage, ElevStageModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStage,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
            }
        }
        
        /// <summary>
        /// Same pattern for a stage detail, saving StageNote instead of Name; for example, two
        /// locale entries for languages 1 and 2 lead to two save calls, one per language.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_stage_detail elevStageDetail, ElevStageDetailModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStageDetail,
                    x => x.StageNote,
                    localized.StageNote,
                    localized.LanguageId);
            }
        }

        #endregion

        

        #region List

        /// <summary>
        /// Has no permission check of its own because it only redirects; List performs the
        /// authorization.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the list page from a fresh, empty search model prepared by the factory; the grid
        /// rows are fetched separately through ElevStageList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageSearchModelAsync(new ElevStageSearchModel());

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/List.cshtml", model);
        }

        /// <summary>
        /// The posted search model is passed unchanged to the factory, and its list model is
        /// serialized as JSON for the grid that posts here.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageList(ElevStageSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageListModelAsync(searchModel);

            return Json(model);
        }

        #endregion

        #region Create / Edit / Delete

        /// <summary>
        /// Passes a new model and no entity, so the factory prepares the form for a stage that does
        /// not exist yet.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageModelAsync(new ElevStageModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with
        /// the save-continue button; that flag later chooses between Edit and List.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            // When validation fails the whole block is skipped, and the factory rebuilds the view
            // around the posted model so the Create form is shown again with the user's input.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStage = model.ToEntity<elev_stage>();
                // Posted dates are treated as local time and converted to UTC; a null date stays
                // null and is not passed to the helper.
                elevStage.StartDateUtc = model.StartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.StartDateUtc.Value, DateTimeKind.Local);
                elevStage.EndDateUtc = model.EndDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.EndDateUtc.Value, DateTimeKind.Local);
                // New stages always start as working and not finished, whatever the form sent, and
                // take the current UTC time as their creation time.
                elevStage.IsWorking=true;
                elevStage.IsFinished = false;
                elevStage.CreatedOnUtc = DateTime.UtcNow;

                

                // Inserted before the activity log and the locale save, because the log message
                // formats elevStage.Id and the localized names are attached to the stored stage.
                await _elevStageService.InsertElevStageAsync(elevStage);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStage", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStage"), elevStage.Id), 
                    elevStage);
                await UpdateAttributeLocalesAsync(elevStage, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageCreatedSuccessfully"));

                // For example, save-continue on a new stage stored with Id 12 redirects to Edit
                // with id 12, while a plain save goes back to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevStage.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id redirects to List rather than showing an error. The factory receives null
        /// for the model and false as its third argument, so the form is built from the stored
        /// stage.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageEdit))
                return AccessDeniedView();

            //try to get a elev stage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(id);
            if (elevStage == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageModelAsync(null, elevStage, false);


            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle only posts that contain a save or
        /// save-continue field.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageEdit))
                return AccessDeniedView();

            //try to get a elev stage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(model.Id);
            // The stage is loaded before validation, so a post for an unknown id ends at List and
            // nothing is saved.
            if (elevStage == null)
                return RedirectToAction("List");
            
            // If validation fails, the factory gets the posted model, the loaded stage and true
            // before the Edit view is shown again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevStage = model.ToEntity(elevStage);
                // ToEntity maps onto the loaded entity, so its Id is kept, and the dates are
                // converted to UTC the same way as in Create. Unlike Create, IsWorking, IsFinished
                // and CreatedOnUtc are not assigned here.
                elevStage.StartDateUtc = model.StartDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.StartDateUtc.Value, DateTimeKind.Local);
                elevStage.EndDateUtc = model.EndDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.EndDateUtc.Value, DateTimeKind.Local);
                


                // Updated before the activity log and the locale save, matching the order used in
                // Create.
                await _elevStageService.UpdateElevStageAsync(elevStage);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStage", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStage"), elevStage.Id), 
                    elevStage);

                await UpdateAttributeLocalesAsync(elevStage, model);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageUpdatedSuccessfully"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevStage.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageModelAsync(model, elevStage, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/Edit.cshtml", model);
        }



        /// <summary>
        /// Accepts only POST. An unknown id returns to List without any notification.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageDelete))
                return AccessDeniedView();

            //try to get a elev stage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(id);
            if (elevStage == null)
                return RedirectToAction("List");

            // Any exception from the delete or from the activity log is caught and shown as an
            // error notification, and the user returns to Edit for the same stage. The success
            // message is added only when both steps complete.
            try
            {
                await _elevStageService.DeleteElevStageAsync(elevStage);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStage", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStage"), elevStage.Id), 
                    elevStage);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStageDeletedSuccessfully"));
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                return RedirectToAction("Edit", new { id = elevStage.Id });
            }
        }

        #endregion


        #region ElevStageDetail

        /// <summary>
        /// Grid endpoint for the details of one stage. Unlike the page actions, an unknown
        /// ElevStageId throws ArgumentException instead of redirecting. Every action in this region
        /// checks ManageInstallStageCreate, including the edit and delete actions.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetails(ElevStageDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return await AccessDeniedDataTablesJson();

            var elevStage = await _elevStageService.GetElevStageByIdAsync(searchModel.ElevStageId) ?? throw new ArgumentException("No elevStage found with the specified id");

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageDetailListModelAsync(searchModel, elevStage);

            return Json(model);
        }

        /// <summary>
        /// Prepares a blank detail model tied to the given stage; if that stage does not exist, the
        /// popup redirects to List.
        /// </summary>
        public virtual async Task<IActionResult> ElevStageDetailCreatePopup(int elevStageId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            //try to get a elev stage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageId);
            if (elevStage == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(new ElevStageDetailModel(), elevStage, null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/ElevStageDetailCreatePopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetailCreatePopup(ElevStageDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(model.ElevStageId);
            // The parent stage must exist before a detail can be created for it; otherwise the
            // post ends at List without saving.
            if (elevStage == null)
                return RedirectToAction("List");

            // On invalid input the factory is called with the posted model, the stage, no detail
            // and true, and the same popup view is returned.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageDetail = model.ToEntity<elev_stage_detail>();
                // Stage dates follow the same local-to-UTC rule as the stage itself, and a null
                // date stays null.
                elevStageDetail.StageStartDateUtc = model.StageStartDateUtc == null ? null : (DateTime?) _dateTimeHelper.ConvertToUtcTime(model.StageStartDateUtc.Value, DateTimeKind.Local);
                elevStageDetail.StageEndDateUtc = model.StageEndDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.StageEndDateUtc.Value, DateTimeKind.Local);
                elevStageDetail.CreatedOnUtc = DateTime.UtcNow;
                // New details always start as working and get the current UTC time as their
                // creation time.
                elevStageDetail.IsWorking = true;
                // Null and zero both mean no door or stop type and are stored as null; for
                // example, ElevDoorTypeId 0 becomes null while 4 stays 4.
                elevStageDetail.ElevDoorTypeId = model.ElevDoorTypeId !=null && model.ElevDoorTypeId != 0? model.ElevDoorTypeId : null;
                elevStageDetail.ElevStopTypeId = model.ElevStopTypeId !=null && model.ElevStopTypeId != 0? model.ElevStopTypeId : null;

                // Inserted before logging and the StageNote locale save, because both use the
                // stored detail and its Id.
                await _elevStageDetailService.InsertElevStageDetailAsync(elevStageDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageDetail",
                    string.Format(
                        await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageDetail"),
                        elevStageDetail.Id), elevStageDetail);
                await UpdateLocalesAsync(elevStageDetail, model);

                // On success the same popup view is returned with RefreshPage set in ViewBag; the
                // model is handed back as posted, without going through the factory again.
                ViewBag.RefreshPage = true;
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/ElevStageDetailCreatePopup.cshtml", model);
            }

            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(model, elevStage, null, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/ElevStageDetailCreatePopup.cshtml", model);
        }


        /// <summary>
        /// Loads the detail and then its parent stage through ElevStageId. If either is missing the
        /// popup redirects to List, and the factory receives null for the model so the form is
        /// built from the stored detail.
        /// </summary>
        public virtual async Task<IActionResult> ElevStageDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            //try to get a elevStageDetail with the specified id
            var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(id);
            if (elevStageDetail == null)
                return RedirectToAction("List");

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageDetail.ElevStageId);
            if (elevStage == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(null, elevStage, elevStageDetail);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/ElevStageDetailEditPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetailEditPopup(ElevStageDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            //try to get a elevStageDetail with the specified id
            var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(model.Id);
            if (elevStageDetail == null)
                return RedirectToAction("List");

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageDetail.ElevStageId);
            if (elevStage == null)
                return RedirectToAction("List");

            // On invalid input the factory receives the posted model, the stage, the stored detail
            // and true before the popup is shown again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevStageDetail = model.ToEntity(elevStageDetail);
                // Dates are reconverted from local time to UTC after mapping, overriding whatever
                // the mapping put on the entity.
                elevStageDetail.StageStartDateUtc = model.StageStartDateUtc == null ? null : (DateTime?) _dateTimeHelper.ConvertToUtcTime(model.StageStartDateUtc.Value, DateTimeKind.Local);
                elevStageDetail.StageEndDateUtc = model.StageEndDateUtc == null ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(model.StageEndDateUtc.Value, DateTimeKind.Local);
                // This normalisation reads the entity after mapping rather than the model, so a
                // mapped 0 still ends up stored as null.
                elevStageDetail.ElevDoorTypeId = elevStageDetail.ElevDoorTypeId !=null && elevStageDetail.ElevDoorTypeId != 0? elevStageDetail.ElevDoorTypeId : null;
                elevStageDetail.ElevStopTypeId = elevStageDetail.ElevStopTypeId !=null && elevStageDetail.ElevStopTypeId != 0? elevStageDetail.ElevStopTypeId : null;

                await _elevStageDetailService.UpdateElevStageDetailAsync(elevStageDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageDetail",
                    string.Format(
                        await _localizationService.GetResourceAsync("ActivityLog.EditElevStageDetail"),
                        elevStageDetail.Id), elevStageDetail);

                // Localized StageNote values are saved after the update, and RefreshPage is then
                // set the same way as in the create popup.
                await UpdateLocalesAsync(elevStageDetail, model);

                ViewBag.RefreshPage = true;
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/ElevStageDetailEditPopup.cshtml", model);
            }

            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(model, elevStage, elevStageDetail, true);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevStage/ElevStageDetailEditPopup.cshtml", model);
        }
        /// <summary>
        /// Returns an empty JSON result to the grid that posts here. An unknown id throws
        /// ArgumentException instead of redirecting, no exception is caught, and no notification is
        /// added.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallStageCreate))
                return AccessDeniedView();

            //try to get a elevStageDetail with the specified id
            var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(id) ?? throw new ArgumentException("No elevStageDetail found with the specified id");

            // The delete runs before the activity log, and the log entry still formats the Id held
            // by the in-memory detail.
            await _elevStageDetailService.DeleteElevStageDetailAsync(elevStageDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageDetail",
                string.Format(
                    await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageDetail"),
                    elevStageDetail.Id), elevStageDetail);

            return new NullJsonResult();
        }

        #endregion
    }
}
