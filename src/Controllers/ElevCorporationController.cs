/*
 * Admin pages for creating, listing, editing and deleting elev_corporation records. Every action
 * first checks the ManageGeneralEnteries permission. The model factory builds the view models and
 * the corporation service loads and saves the entities. The save actions (POST Create and POST
 * Edit) follow one order: map the model to an entity, save it, write an activity log entry, store
 * the per-language values, show a success notification, then redirect. Delete reports failures as
 * a notification instead of letting the exception escape.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Common;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Derives from BaseAdminController, which provides the AccessDeniedView and
/// AccessDeniedDataTablesJson results returned on permission failure.
/// </summary>
public class ElevCorporationController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    private readonly IElevCorporationModelFactory _elevElevCorporationModelFactory;
    private readonly IElevCorporationService _elevCorporationService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;

    #endregion

    #region Ctor

    public ElevCorporationController(ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IElevCorporationModelFactory elevElevCorporationModelFactory,
        IElevCorporationService elevCorporationService,
        IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevElevCorporationModelFactory = elevElevCorporationModelFactory;
        _elevCorporationService = elevCorporationService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion
    #region Utilities

    /// <summary>
    /// Loops over model.Locales and writes both Name and FullDecription for each entry's
    /// LanguageId, so two locales give four saves; an empty Locales list writes nothing. It keys
    /// the values to the entity, so it is called only after the entity has been inserted or
    /// updated.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_corporation elevCorporation, 
        ElevCorporationModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevCorporation,
                x => x.Name,
                localized.Name,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevCorporation,
                x => x.FullDecription,
                localized.FullDecription,
                localized.LanguageId);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns the page shell built from an empty search model; the grid rows come from the POST
    /// overload below.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //prepare model
        var model = await _elevElevCorporationModelFactory.PrepareElevCorporationSearchModelAsync(new ElevCorporationSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevCorporation/List.cshtml", model);
    }

    /// <summary>
    /// Called by the grid on the List page; on denial it returns a DataTables-shaped JSON response
    /// instead of a view so the grid can handle it.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> List(ElevCorporationSearchModel searchModel)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevElevCorporationModelFactory.PrepareElevCorporationListModelAsync(searchModel);

        return Json(model);
    }
    
    /// <summary>
    /// Passes no entity and false to the factory; the POST overload passes true when it redisplays
    /// a posted model, so the flag separates first display from redisplay.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //prepare model
        var model = await _elevElevCorporationModelFactory.PrepareElevCorporationModelAsync(new ElevCorporationModel(), null, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevCorporation/Create.cshtml", model);
    }

    /// <summary>
    /// continueEditing is true when the form was submitted with the button named save-continue,
    /// otherwise false.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevCorporationModel model, bool continueEditing)
    {        
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            var elevCorporation = model.ToEntity<elev_corporation>();

            // Inserted first because the activity message, the log entry and the localized values
            // all use elevCorporation.Id.
            await _elevCorporationService.InsertElevCorporationAsync(elevCorporation);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevCorporation",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevCorporation"), elevCorporation.Id), elevCorporation);

            await UpdateAttributeLocalesAsync(elevCorporation, model);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevCorporationCreatedSuccessfully"));

            // With save-continue the user lands on the new record's Edit page; otherwise they go
            // back to the list.
            return continueEditing ? RedirectToAction("Edit", new { id = elevCorporation.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevElevCorporationModelFactory.PrepareElevCorporationModelAsync(model, null, true);
        // Reached when validation fails: nothing has been saved, and the posted values are shown
        // again with the errors.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevCorporation/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a corporation with the specified id
        var elevCorporation = await _elevCorporationService.GetElevCorporationByIdAsync(id);
        // An unknown id sends the user to the list with no message.
        if(elevCorporation == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevElevCorporationModelFactory.PrepareElevCorporationModelAsync(null, elevCorporation, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevCorporation/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired makes this action match only when the form contains a save or
    /// save-continue field.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevCorporationModel model, bool continueEditing)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a corporation with the specified id
        var elevCorporation = await _elevCorporationService.GetElevCorporationByIdAsync(model.Id);
        // The record is reloaded by the posted Id; if it was deleted in the meantime, the user
        // goes to the list and the posted changes are dropped.
        if (elevCorporation == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Maps onto the loaded instance rather than a new one, so the update applies to the
            // existing record.
            elevCorporation = model.ToEntity(elevCorporation);

            await _elevCorporationService.UpdateElevCorporationAsync(elevCorporation);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevCorporation",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevCorporation"), elevCorporation.Id), elevCorporation);

            // Locales are saved after the main update, so an exception in the update leaves them
            // untouched.
            await UpdateAttributeLocalesAsync(elevCorporation, model);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevCorporationUpdatedSuccessfully"));

            return continueEditing ? RedirectToAction("Edit", new { id = elevCorporation.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevElevCorporationModelFactory.PrepareElevCorporationModelAsync(model, elevCorporation, true);
        // On validation failure both the posted model and the stored entity go to the factory, so
        // the form keeps the user's input.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/ElevCorporation/Edit.cshtml", model);
    }

    /// <summary>
    /// Accepts only POST, so a plain link or GET request cannot delete a record.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a corporation with the specified id
        var elevCorporation = await _elevCorporationService.GetElevCorporationByIdAsync(id);

        // A missing record redirects to the list without an error notification.
        if (elevCorporation == null)
            return RedirectToAction("List");

        // The try block covers the delete, the log entry and the success message. Any exception
        // becomes an error notification instead of a failed request.
        try
        {
            await _elevCorporationService.DeleteElevCorporationAsync(elevCorporation);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevCorporation",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevCorporation"), elevCorporation.Id), elevCorporation);

            _notificationService.SuccessNotification(
                await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevCorporationDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            await _notificationService.ErrorNotificationAsync(exc, true);
            // elevCorporation was loaded before the try, so its Id is still available for
            // redirecting back to the Edit page that holds the delete button.
            return RedirectToAction("Edit", new { id = elevCorporation.Id });
        }
    }

    #endregion
}
