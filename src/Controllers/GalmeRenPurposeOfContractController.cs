/*
 * Back-office list, create, edit and delete screens for purpose-of-contract entries, each gated by
 * the same permission check before any data is read. Actions load entities through the service,
 * build view models through the model factory, and map posted models onto entities with ToEntity.
 * A successful write always runs in this order: save the entity, add an activity-log entry, save
 * the per-language Name, Description and Body values, then queue a success notification and
 * redirect. When validation fails, the same view is shown again, built from the posted model,
 * instead of redirecting.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Core;
using Nop.Services.Configuration;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers;

/// <summary>
/// Inherits BaseAdminController, so it is served under the admin area, but every action still calls
/// AuthorizeAsync itself and returns early when that check fails.
/// </summary>
public class GalmeRenPurposeOfContractController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly ISettingService _settingService;
    /// <summary>
    /// Builds the search, list and edit models, so every view and JSON response in this controller
    /// is produced from this factory's output.
    /// </summary>
    private readonly IGalmeRenPurposeOfContractModelFactory _elevgalmeRenPurposeOfContractModelFactory;
    private readonly IGalmeRenPurposeOfContractService _galmeRenPurposeOfContractService;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IWorkContext _workContext;

    #endregion
    #region Ctor

    public GalmeRenPurposeOfContractController(ICustomerActivityService customerActivityService,
        ILocalizationService localizationService,
        ILocalizedEntityService localizedEntityService,
        INotificationService notificationService,
        IPermissionService permissionService,
        ISettingService settingService,
        IGalmeRenPurposeOfContractModelFactory elevgalmeRenPurposeOfContractModelFactory,
        IGalmeRenPurposeOfContractService galmeRenPurposeOfContractService,
       IGenericAttributeService genericAttributeService,
        IWorkContext workContext)
    {
        _customerActivityService = customerActivityService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _settingService = settingService;
        _elevgalmeRenPurposeOfContractModelFactory = elevgalmeRenPurposeOfContractModelFactory;
        _galmeRenPurposeOfContractService = galmeRenPurposeOfContractService;
        _genericAttributeService = genericAttributeService;
        _workContext = workContext;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Saves the translated Name, Description and Body from each entry of model.Locales against the
    /// entity, keyed by LanguageId. With two locales this makes six SaveLocalizedValueAsync calls,
    /// and with an empty Locales list nothing is written. Create and Edit call it only inside their
    /// valid-model branch, after the insert or update.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(galmeren_purposeofcontract galmeRenPurposeOfContract, GalmeRenPurposeOfContractModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService
                .SaveLocalizedValueAsync(galmeRenPurposeOfContract,
                                         x => x.Name,
                                         localized.Name,
                                         localized.LanguageId);

            await _localizedEntityService
                .SaveLocalizedValueAsync(galmeRenPurposeOfContract,
                                         x => x.Description,
                                         localized.Description,
                                         localized.LanguageId);
            
            await _localizedEntityService
                .SaveLocalizedValueAsync(galmeRenPurposeOfContract,
                                         x => x.Body,
                                         localized.Body,
                                         localized.LanguageId);
        }
    }

    #endregion

    #region Methods



    /// <summary>
    /// GET list page: renders the plugin's List view with a fresh search model prepared by the
    /// factory, while the POST overload below returns the list data as JSON.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        var elevgalmeRenPurposeOfContractSearchModel = await _elevgalmeRenPurposeOfContractModelFactory
            .PrepareGalmeRenPurposeOfContractSearchModelAsync(new GalmeRenPurposeOfContractSearchModel());

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPurposeOfContract/List.cshtml", elevgalmeRenPurposeOfContractSearchModel);
    }

    [HttpPost]
    public virtual async Task<IActionResult> List(GalmeRenPurposeOfContractSearchModel searchModel)
    {
        // This overload returns JSON, so a failed check answers with AccessDeniedDataTablesJson
        // rather than an HTML view.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return await AccessDeniedDataTablesJson();
        
        // The posted search model is passed through unchanged, so what the list contains is
        // decided entirely by the factory.
        var elevgalmeRenPurposeOfContractListModel = await _elevgalmeRenPurposeOfContractModelFactory.PrepareGalmeRenPurposeOfContractListModelAsync(searchModel);
        return Json(elevgalmeRenPurposeOfContractListModel);
    }

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        // Passes a fresh model, no entity and excludeProperties false, so the factory prepares the
        // form for a new record.
        var model = await _elevgalmeRenPurposeOfContractModelFactory.PrepareGalmeRenPurposeOfContractModelAsync(new GalmeRenPurposeOfContractModel(), null, false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPurposeOfContract/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a field
    /// named save-continue, and that flag chooses the redirect at the end.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(GalmeRenPurposeOfContractModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        // When validation fails, nothing is written and control drops to the re-render below.
        if (ModelState.IsValid)
        {
            // Maps the posted model to a new entity. The insert assigns its Id, which the log
            // entry, the locales and the Edit redirect all use.
            var galmeRenPurposeOfContract = model.ToEntity<galmeren_purposeofcontract>();

            await _galmeRenPurposeOfContractService.InsertGalmeRenPurposeOfContractAsync(galmeRenPurposeOfContract);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewGalmeRenPurposeOfContract",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGalmeRenPurposeOfContract"), galmeRenPurposeOfContract.Id), galmeRenPurposeOfContract);

            // This runs after the insert, because the translations are stored against
            // galmeRenPurposeOfContract.Id, which only exists once the insert has finished.
            await UpdateAttributeLocalesAsync(galmeRenPurposeOfContract, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenPurposeOfContractCreatedSuccessfully"), true);

            // Example: an insert that yields Id 7 with save-continue pressed redirects to Edit
            // with id 7, while a plain save returns to List.
            return continueEditing ? RedirectToAction("Edit", new { id = galmeRenPurposeOfContract.Id }) : RedirectToAction("List");
        }

        // Passes the posted model itself, with excludeProperties true, rather than a new one, so
        // the re-rendered Create view is built from the submitted values.
        model = await _elevgalmeRenPurposeOfContractModelFactory.PrepareGalmeRenPurposeOfContractModelAsync(model, null, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPurposeOfContract/Create.cshtml", model);
    }

    /// <summary>
    /// GET edit page: an unknown id redirects to List instead of showing an error. Otherwise the
    /// factory builds the model from the stored entity alone, because the model argument is null.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        var galmeRenPurposeOfContract = await _galmeRenPurposeOfContractService.GetGalmeRenPurposeOfContractByIdAsync(id);
        if (galmeRenPurposeOfContract == null)
            return RedirectToAction("List");

        var model = await _elevgalmeRenPurposeOfContractModelFactory.PrepareGalmeRenPurposeOfContractModelAsync(null, galmeRenPurposeOfContract, excludeProperties: false);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPurposeOfContract/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired makes this overload match only posts that include a save or save-continue
    /// field, so posts from other buttons are not routed to it.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(GalmeRenPurposeOfContractModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a galmeRenPurposeOfContract with the specified id
        var galmeRenPurposeOfContract = await _galmeRenPurposeOfContractService.GetGalmeRenPurposeOfContractByIdAsync(model.Id);
        // The entity is loaded before validation, so both the update and the invalid re-render
        // work from the stored record. An id that no longer exists sends the user back to List.
        if (galmeRenPurposeOfContract == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // ToEntity with the loaded entity copies the model's mapped values onto that instance
            // instead of creating a new one, so the update targets the same record and keeps its
            // Id.
            galmeRenPurposeOfContract = model.ToEntity(galmeRenPurposeOfContract);
            await _galmeRenPurposeOfContractService.UpdateGalmeRenPurposeOfContractAsync(galmeRenPurposeOfContract);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditGalmeRenPurposeOfContract",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGalmeRenPurposeOfContract"), galmeRenPurposeOfContract.Id), galmeRenPurposeOfContract);

            // Unlike Create, the Id already exists here. The per-language values are rewritten
            // from the posted locales after the update.
            await UpdateAttributeLocalesAsync(galmeRenPurposeOfContract, model);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenPurposeOfContractUpdatedSuccessfully"), true);

            return continueEditing ? RedirectToAction("Edit", new { id = galmeRenPurposeOfContract.Id }) : RedirectToAction("List");
        }

        // Hands the factory both the posted model and the stored entity with excludeProperties
        // true, so the Edit view is rebuilt from the submitted values for the same record.
        model = await _elevgalmeRenPurposeOfContractModelFactory.PrepareGalmeRenPurposeOfContractModelAsync(model, galmeRenPurposeOfContract, true);

        return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/GalmeRenPurposeOfContract/Edit.cshtml", model);
    }

    /// <summary>
    /// Deletes by id from a POST. As in Edit, an id that no longer exists redirects to List.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        var galmeRenPurposeOfContract = await _galmeRenPurposeOfContractService.GetGalmeRenPurposeOfContractByIdAsync(id);
        if (galmeRenPurposeOfContract == null)
            return RedirectToAction("List");

        // The delete, the activity log and the success notification all run inside the try, so an
        // exception from any of them is shown as an error notification instead of failing the
        // request.
        try
        {
            await _galmeRenPurposeOfContractService.DeleteGalmeRenPurposeOfContractAsync(galmeRenPurposeOfContract);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGalmeRenPurposeOfContract",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGalmeRenPurposeOfContract"), galmeRenPurposeOfContract.Id), galmeRenPurposeOfContract);

            _notificationService
                .SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenPurposeOfContractDeletedSuccessfully"), true);
            
            return RedirectToAction("List");
        }
        catch (Exception exc)
        {
            await _notificationService.ErrorNotificationAsync(exc, true);
            // After a failure, the user is sent back to the Edit page of the same record, using
            // the Id of the entity loaded before the attempted delete.
            return RedirectToAction("Edit", new { id = galmeRenPurposeOfContract.Id });
        }
    }

    #endregion
}
