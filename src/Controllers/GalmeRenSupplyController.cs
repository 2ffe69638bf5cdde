/*
 * Admin CRUD screens for galmeren_supply records in a nopCommerce plugin: list, create, edit and
 * delete. Every action first checks the ManageGeneralEnteries permission, then works through three
 * collaborators: the model factory builds view models, the supply service reads and writes
 * entities, and the localized entity service stores per-language texts. Saves follow a fixed
 * order: map the model to an entity, convert the supply dates from the admin's time zone to UTC,
 * persist, write an activity log entry, save the locales, then show a notification and redirect.
 * Invalid posts redisplay the same form with a factory-refreshed model.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core.Domain.Messages;
using Nop.Services.Stores;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Services.Helpers;
using Nop.Core.Domain.Common;
using Nop.Services.Vendors;
using Nop.Services.Messages;
using Nop.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

public class GalmeRenSupplyController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    /// <summary>
    /// Builds the search, list and edit models that the views and the data grid use.
    /// </summary>
    private readonly IGalmeRenSupplyModelFactory _elevgalmeRenSupplyModelFactory;
    private readonly IGalmeRenSupplyService _galmeRenSupplyService;
    private readonly IDateTimeHelper _dateTimeHelper;

    #endregion

    #region Ctor

    public GalmeRenSupplyController(
        IDateTimeHelper dateTimeHelper,
        ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        IGalmeRenSupplyModelFactory elevgalmeRenSupplyModelFactory,
        IGalmeRenSupplyService galmeRenSupplyService
        )
    {
        // All dependencies come from the DI container and are only assigned here.
        _dateTimeHelper = dateTimeHelper;
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _elevgalmeRenSupplyModelFactory = elevgalmeRenSupplyModelFactory;
        _galmeRenSupplyService = galmeRenSupplyService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Updates the locales
    /// </summary>
    /// <param name="galmeRenSupply">Art supply</param>
    /// <param name="model">Model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    protected virtual async Task UpdateAttributeLocalesAsync(galmeren_supply galmeRenSupply, GalmeRenSupplyModel model)
    {
        // Writes Name, Description and Body for each language row in the posted model. An empty
        // Locales list saves nothing. The entity must already be stored, because each localized
        // value is tied to it.
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenSupply,
                x => x.Name,
                localized.Name,
                localized.LanguageId);

            // Description and Body are saved the same way as Name, one call per property and
            // language.
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenSupply,
               x => x.Description,
               localized.Description,
               localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(galmeRenSupply,
                           x => x.Body,
                           localized.Body,
                           localized.LanguageId);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// GET entry point for the list page, which renders only the search form. The grid rows come
    /// from the POST overload below.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //prepare model
        var model = await _elevgalmeRenSupplyModelFactory.PrepareGalmeRenSupplySearchModelAsync(new GalmeRenSupplySearchModel());

        // The view is addressed by its full path under the plugin's folder rather than by the
        // default view lookup.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenSupply/List.cshtml", model);
    }

    /// <summary>
    /// Called by the list page's data grid. On a failed permission check it returns the grid-style
    /// access-denied JSON, not a page.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> List(GalmeRenSupplySearchModel searchModel)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevgalmeRenSupplyModelFactory.PrepareGalmeRenSupplyListModelAsync(searchModel);

        // Sends the factory's paged list model back as JSON for the grid to render.
        return Json(model);
    }

    /// <summary>
    /// Prepares an empty model. The null entity means no stored record exists yet, and false marks
    /// a first display rather than a redisplay after a failed post.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //prepare model
        var model = await _elevgalmeRenSupplyModelFactory.PrepareGalmeRenSupplyModelAsync(new GalmeRenSupplyModel(), null, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenSupply/Create.cshtml", model);
    }

    /// <summary>
    /// continueEditing is true when the posted form contains the "save-continue" button, which
    /// sends the user to the new record's Edit page instead of the list.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]

    public virtual async Task<IActionResult> Create(GalmeRenSupplyModel model, bool continueEditing)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        // When validation fails, nothing is stored, and the form is rebuilt further down with the
        // user's posted values.
        if (ModelState.IsValid)
        {
            // ToEntity copies the matching model properties onto a new entity. The two dates are
            // then overwritten, because the model holds them in the admin's local time.
            var galmeRenSupply = model.ToEntity<galmeren_supply>();

            // A null start date stays null. Otherwise the value is read as a time in the current
            // user's time zone and stored as UTC.
            galmeRenSupply.SupplyStartDateUtc = model.SupplyStartDateUtc is null ? null
                : _dateTimeHelper.ConvertToUtcTime((DateTime)model.SupplyStartDateUtc, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // The end date also gets one day added after the UTC conversion. For example, an end
            // day D at 00:00 in a UTC+2 zone becomes D-1 22:00 UTC, then D 22:00 UTC. That is
            // local midnight at the end of day D, so the whole chosen end day is included.
            galmeRenSupply.SupplyEndDateUtc = model.SupplyEndDateUtc is null ? null
                : _dateTimeHelper.ConvertToUtcTime((DateTime)model.SupplyEndDateUtc, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // The activity message and the locale records use galmeRenSupply.Id, so they run after
            // this insert.
            await _galmeRenSupplyService.InsertGalmeRenSupplyAsync(galmeRenSupply);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewGalmeRenSupply",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenSupply"), galmeRenSupply.Id), galmeRenSupply);

            //locales
            await UpdateAttributeLocalesAsync(galmeRenSupply, model);

            // The success message is a localized resource shown on the page the redirect leads to.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenSupplyCreatedSuccessfully"));

            // Redirects after a successful post, so a browser refresh does not resubmit the form.
            return continueEditing ? RedirectToAction("Edit", new { id = galmeRenSupply.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevgalmeRenSupplyModelFactory.PrepareGalmeRenSupplyModelAsync(model, null, true);
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenSupply/Create.cshtml", model);
    }

    /// <summary>
    /// An unknown id sends the user back to the list instead of showing an error. showtour is
    /// accepted but not used here.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get an art supply with the specified id
        var galmeRenSupply = await _galmeRenSupplyService.GetGalmeRenSupplyByIdAsync(id);
        // Covers ids that were never stored or have already been deleted.
        if (galmeRenSupply == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevgalmeRenSupplyModelFactory.PrepareGalmeRenSupplyModelAsync(null, galmeRenSupply, false);

        // The factory fills the model from the stored entity, so the model argument is null.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenSupply/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired makes this action handle only posts made with the "save" or
    /// "save-continue" button.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]

    public virtual async Task<IActionResult> Edit(GalmeRenSupplyModel model, bool continueEditing)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        // The record is reloaded by the posted Id. If it has disappeared since the form was
        // opened, the user goes back to the list.
        var galmeRenSupply = await _galmeRenSupplyService.GetGalmeRenSupplyByIdAsync(model.Id);
        if (galmeRenSupply == null)
            return RedirectToAction("List");

        // An invalid post leaves the stored record untouched and redisplays the edit form.
        if (ModelState.IsValid)
        {
            // Copies the model onto the loaded entity, so fields the model does not map keep their
            // stored values.
            galmeRenSupply = model.ToEntity(galmeRenSupply);
            // Uses the same local-to-UTC conversion as Create, so both screens store the dates the
            // same way.
            galmeRenSupply.SupplyStartDateUtc = model.SupplyStartDateUtc is null ? null
                : _dateTimeHelper.ConvertToUtcTime((DateTime)model.SupplyStartDateUtc, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // The end date gets the same one-day shift as in Create.
            galmeRenSupply.SupplyEndDateUtc = model.SupplyEndDateUtc is null ? null
                : _dateTimeHelper.ConvertToUtcTime((DateTime)model.SupplyEndDateUtc, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // Persisted before the locales, which then overwrite the per-language values.
            await _galmeRenSupplyService.UpdateGalmeRenSupplyAsync(galmeRenSupply);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditGalmeRenSupply",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenSupply"), galmeRenSupply.Id), galmeRenSupply);

            //locales
            await UpdateAttributeLocalesAsync(galmeRenSupply, model);

            // The success notification shows on the page reached by the redirect below.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenSupplyUpdatedSuccessfully"));

            // Save-continue reloads the Edit page through a GET.
            return continueEditing ? RedirectToAction("Edit", new { id = galmeRenSupply.Id }) : RedirectToAction("List");
        }

        //prepare model
        model = await _elevgalmeRenSupplyModelFactory.PrepareGalmeRenSupplyModelAsync(model, galmeRenSupply, true);

        // Both the posted model and the stored entity go to the factory for the redisplay.
        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenSupply/Edit.cshtml", model);
    }


    /// <summary>
    /// Delete works only through POST. A missing record is treated as already gone and sends the
    /// user back to the list.
    /// </summary>
    [HttpPost]

    public virtual async Task<IActionResult> Delete(int id)
    {
        //check permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        var galmeRenSupply = await _galmeRenSupplyService.GetGalmeRenSupplyByIdAsync(id);
        if (galmeRenSupply == null)
            return RedirectToAction("List");

        // Any exception from the delete, the activity log or the notification lookup is caught
        // below.
        try
        {
            await _galmeRenSupplyService.DeleteGalmeRenSupplyAsync(galmeRenSupply);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGalmeRenSupply",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenSupply"), galmeRenSupply.Id), galmeRenSupply);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenSupplyDeletedSuccessfully"));

            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            // Shows the exception as an error notification on the next page.
            await _notificationService.ErrorNotificationAsync(exc);
            // Returns to the record's Edit page so the user can see the error in context.
            return RedirectToAction("Edit", new { id = galmeRenSupply.Id });
        }
    }

    #endregion
}
