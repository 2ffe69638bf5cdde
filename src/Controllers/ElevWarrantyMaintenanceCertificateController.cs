/*
 * Serves the admin screens for warranty maintenance certificate records: a list page whose grid
 * posts back for JSON rows, create and edit forms, delete, and a print page. Every action first
 * checks its own permission from SupportRequestsPermissionProvider. A failed check returns an
 * access-denied view, or denial JSON for the grid. Create and edit map the posted model onto the
 * entity, convert the certificate date from local time to UTC, save through the certificate
 * service and write an activity log entry. They then store the per-language texts with
 * UpdateAttributeLocalesAsync, always after the entity itself has been persisted.
 */
using Nop.Core;
using Nop.Core.Domain.Common;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Data;
using Nop.Services.Customers;
using Nop.Services.Common;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Services.Logging;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Services.Localization;
using Nop.Services.Helpers;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Configuration;
using Nop.Core.Infrastructure;


namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// BaseAdminController supplies the AccessDeniedView and AccessDeniedDataTablesJson helpers
    /// that every action here uses when its permission check fails.
    /// </summary>
    public class ElevWarrantyMaintenanceCertificateController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores per-language values of the certificate's text properties; it is read only by
        /// UpdateAttributeLocalesAsync.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Queues the success and error messages that the user sees on the page reached after each
        /// redirect.
        /// </summary>
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Builds the search page, grid rows and create/edit form models; actions pass true as the
        /// third argument only when redisplaying a form after failed validation.
        /// </summary>
        private readonly IElevWarrantyMaintenanceCertificateModelFactory _elevElevWarrantyMaintenanceCertificateModelFactory;
        /// <summary>
        /// Reads and writes the certificate entities; every action that loads by id treats a null
        /// result as an unknown record and redirects to List.
        /// </summary>
        private readonly IElevWarrantyMaintenanceCertificateService _elevWarrantyMaintenanceCertificateService;
        private readonly IGenericAttributeService _genericAttributeService;

        private readonly IWorkContext _workContext;
        /// <summary>
        /// Used to turn the form's local certificate date into UTC before the entity is saved.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        private readonly INopFileProvider _fileProvider;
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
        private readonly LocalizationSettings _localizationSettings;

        #endregion

        #region Ctor

        /// <summary>
        /// Receives all collaborators through dependency injection and only stores them; no work or
        /// validation happens at construction.
        /// </summary>
        public ElevWarrantyMaintenanceCertificateController(LocalizationSettings localizationSettings,
            IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
            ICustomerService customerService,
            SupportRequestsMessageService supportRequestsMessageService,
            INopFileProvider fileProvider,
            IRepository<Customer> customerRepository,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IElevWarrantyMaintenanceCertificateModelFactory elevElevWarrantyMaintenanceCertificateModelFactory,
            IElevWarrantyMaintenanceCertificateService elevWarrantyMaintenanceCertificateService,
            IGenericAttributeService genericAttributeService,
            IWorkContext workContext)
        {
            _localizationSettings = localizationSettings;
            _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
            _customerService = customerService;
            _supportRequestsMessageService = supportRequestsMessageService;
            _fileProvider = fileProvider;
            _customerRepository = customerRepository;
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _elevElevWarrantyMaintenanceCertificateModelFactory = elevElevWarrantyMaintenanceCertificateModelFactory;
            _elevWarrantyMaintenanceCertificateService = elevWarrantyMaintenanceCertificateService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;

        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the six translatable fields (Title, Header, ProjectName, ProjectAddress,
        /// WarrantyNote, MaintenanceNote) for each entry in model.Locales, keyed by that entry's
        /// LanguageId. With two locale entries this makes 12 save calls; with an empty Locales list
        /// nothing is written. Both callers run it only after the entity has been inserted or
        /// updated, so the values are stored against a persisted record with a real Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate, ElevWarrantyMaintenanceCertificateModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                                                                      x => x.Title,
                                                                      localized.Title,
                                                                      localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                                                                      x => x.Header,
                                                                      localized.Header,
                                                                      localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                                                                      x => x.ProjectName,
                                                                      localized.ProjectName,
                                                                      localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                                                                      x => x.ProjectAddress,
                                                                      localized.ProjectAddress,
                                                                      localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                                                                      x => x.WarrantyNote,
                                                                      localized.WarrantyNote,
                                                                      localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                                                                      x => x.MaintenanceNote,
                                                                      localized.MaintenanceNote,
                                                                      localized.LanguageId);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shows the list page with an empty search model; the grid's rows are fetched separately
        /// through the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateList))
                return AccessDeniedView();

            //prepare model
            var model = await _elevElevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateSearchModelAsync(new ElevWarrantyMaintenanceCertificateSearchModel());

            // Views are addressed by full path inside the plugin folder, so moving or renaming the
            // plugin's view folder means updating every path in this class.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevWarrantyMaintenanceCertificate/List.cshtml", model);
        }

        /// <summary>
        /// Grid endpoint: receives the search values posted by the data table and answers with the
        /// factory's list model as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevWarrantyMaintenanceCertificateSearchModel searchModel)
        {
            // Denial is returned as data-table JSON rather than a page, because the caller here is
            // the grid's background request, not a browser navigation.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateList))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevElevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Opens an empty create form; null is passed as the entity because no record exists yet.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateCreate))
                return AccessDeniedView();

            //prepare model
            var model = await _elevElevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(new ElevWarrantyMaintenanceCertificateModel(), null);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevWarrantyMaintenanceCertificate/Create.cshtml", model);
        }

        /// <summary>
        /// The form-name filter sets continueEditing to true when the "save-continue" button was
        /// pressed, and FormValueRequired selects this action only for posts that contain one of
        /// the two save buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevWarrantyMaintenanceCertificateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateCreate))
                return AccessDeniedView();

            // Invalid input skips every write and falls through to redisplay the form.
            if (ModelState.IsValid)
            {
                // Maps the posted model to a new entity; the two assignments that follow overwrite
                // whatever the mapper produced for those fields.
                var elevWarrantyMaintenanceCertificate = model.ToEntity<elev_warranty_maintenance_certificate>();
                // The form date is taken as local time and stored as UTC; for example, with a
                // local zone of UTC+3:30, 10:00 is stored as 06:30 UTC.
                elevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateDateUtc = _dateTimeHelper.ConvertToUtcTime(model.WarrantyMaintenanceCertificateDateUtc, DateTimeKind.Local);
                // Creation time is stamped on the server at insert, so it never comes from the
                // form.
                elevWarrantyMaintenanceCertificate.CreatedOnUtc = DateTime.UtcNow;

                // Insert happens first so the entity has its Id for the activity log text and for
                // the localized values saved afterwards.
                await _elevWarrantyMaintenanceCertificateService.InsertElevWarrantyMaintenanceCertificateAsync(elevWarrantyMaintenanceCertificate);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevWarrantyMaintenanceCertificate", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevWarrantyMaintenanceCertificate"), 
                    elevWarrantyMaintenanceCertificate.Id), 
                    elevWarrantyMaintenanceCertificate);

                // Locales are written only after the insert has succeeded; an exception in the
                // insert leaves no orphan translations.
                await UpdateAttributeLocalesAsync(elevWarrantyMaintenanceCertificate, model);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.CreatedSuccessfully"));

                // "Save and continue" reopens the new record by its fresh Id; a plain save returns
                // to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevWarrantyMaintenanceCertificate.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(model, null, true);

            // Reached only on failed validation: the factory has rebuilt the model from the posted
            // one with true as the third argument, and the Create view shows it alongside the
            // ModelState errors.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevWarrantyMaintenanceCertificate/Create.cshtml", model);
        }

        /// <summary>
        /// Print requires its own permission and passes only the raw id as the Report view's model;
        /// the record is not loaded or checked for existence here.
        /// </summary>
        public virtual async Task<IActionResult> PrintWarrantyMaintenanceCertificate(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificatePrint))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevWarrantyMaintenanceCertificate/Report.cshtml", id);
        }


        /// <summary>
        /// Opens the edit form for an existing record; an unknown id sends the user back to the
        /// list instead of showing an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateEdit))
                return AccessDeniedView();

            var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificateService.GetElevWarrantyMaintenanceCertificateByIdAsync(id);

            if (elevWarrantyMaintenanceCertificate == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevElevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(null, elevWarrantyMaintenanceCertificate);

            // The model was built from the loaded entity alone, with null as the posted model.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevWarrantyMaintenanceCertificate/Edit.cshtml", model);
        }

        /// <summary>
        /// Same button handling as Create: "save-continue" sets continueEditing, and only posts
        /// carrying a save button reach this action.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevWarrantyMaintenanceCertificateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateEdit))
                return AccessDeniedView();

            // The record is loaded before validation, so an unknown or already deleted id
            // redirects to List even when the form is also invalid.
            var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificateService.GetElevWarrantyMaintenanceCertificateByIdAsync(model.Id);
            if (elevWarrantyMaintenanceCertificate == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity instead of creating a new one;
                // CreatedOnUtc is not restamped on edit.
                elevWarrantyMaintenanceCertificate = model.ToEntity(elevWarrantyMaintenanceCertificate);
                // Same local-to-UTC conversion as Create, repeated on every save because the form
                // always posts the date in local time.
                elevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateDateUtc = _dateTimeHelper.ConvertToUtcTime(model.WarrantyMaintenanceCertificateDateUtc, DateTimeKind.Local);
                await _elevWarrantyMaintenanceCertificateService.UpdateElevWarrantyMaintenanceCertificateAsync(elevWarrantyMaintenanceCertificate);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevWarrantyMaintenanceCertificate",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.Id),
                    elevWarrantyMaintenanceCertificate);

                // Translations are saved after the update, once per posted language entry, as in
                // Create.
                await UpdateAttributeLocalesAsync(elevWarrantyMaintenanceCertificate, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.UpdatedSuccessfully"));

                // Continue-editing reloads this record through the GET Edit action; otherwise the
                // user returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevWarrantyMaintenanceCertificate.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevElevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(model, elevWarrantyMaintenanceCertificate, true);

            // Failed validation redisplays Edit with the factory's rebuilt model, which receives
            // both the posted model and the loaded entity.
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevWarrantyMaintenanceCertificate/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Delete has its own permission, separate from Edit, so a user may be able to edit
            // records without being able to remove them.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenanceContractWarrentyMaintenanceCertificateDelete))
                return AccessDeniedView();

            // An unknown id redirects to List without attempting a delete.
            var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificateService.GetElevWarrantyMaintenanceCertificateByIdAsync(id);
            if (elevWarrantyMaintenanceCertificate == null)
                return RedirectToAction("List");

            // Any exception from the delete, the activity log or the success message lands in the
            // catch below.
            try
            {
                // The activity log entry is written only after the delete has returned, so a
                // failed delete leaves no log entry.
                await _elevWarrantyMaintenanceCertificateService.DeleteElevWarrantyMaintenanceCertificateAsync(elevWarrantyMaintenanceCertificate);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevWarrantyMaintenanceCertificate", 
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevWarrantyMaintenanceCertificate"), 
                    elevWarrantyMaintenanceCertificate.Id), 
                    elevWarrantyMaintenanceCertificate);

                _notificationService.SuccessNotification(
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.DeletedSuccessfully"));

                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                await _notificationService.ErrorNotificationAsync(exc);
                // The Id is still read from the in-memory entity, so on failure the user is
                // returned to the edit page of the record they tried to delete.
                return RedirectToAction("Edit", new { id = elevWarrantyMaintenanceCertificate.Id });
            }
        }

        #endregion
    }
}
