/*
 * Shows and saves the plugin's settings page for users who hold the ManageGeneralEnteries
 * permission. The GET action copies the stored IxtetiaSettings into a ConfigurationModel. The POST
 * action copies the posted values back onto freshly loaded settings and stores them one property
 * at a time. It then calls the GET action, so the page is drawn again from what was just stored.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Models;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// Represents the plugin configuration controller
    /// </summary>
    [Area("Admin")]
    public class IxtetiaController : BaseAdminController
    {
        #region Fields

        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        public IxtetiaController(ILocalizationService localizationService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService)
        {
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
        }

        #endregion

        #region Methods

        public virtual async Task<IActionResult> Configure()
        {
            // Both actions check the same permission, and a denied user gets the access-denied
            // view instead of the settings.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var settings = await _settingService.LoadSettingAsync<IxtetiaSettings>();

            // The seven form fields map one to one onto the settings properties of the same names.
            var model = new ConfigurationModel
            {
                ShowCreateSupportRequestLink = settings.ShowCreateSupportRequestLink,
                QuoteAutomaticNumbering = settings.QuoteAutomaticNumbering,
                QuoteStartNumber = settings.QuoteStartNumber,
                InstallContractAutomaticNumbering = settings.InstallContractAutomaticNumbering,
                InstallContractStartNumber = settings.InstallContractStartNumber,
                MaintenanceContractAutomaticNumbering = settings.MaintenanceContractAutomaticNumbering,
                MaintenanceContractStartNumber = settings.MaintenanceContractStartNumber
            };

            return View("~/Plugins/FenriNia.Ixtetia/Views/Configure.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Configure(ConfigurationModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // The stored settings are loaded first so that only the seven properties set below
            // change; any other property of IxtetiaSettings keeps its loaded value.
            var settings = await _settingService.LoadSettingAsync<IxtetiaSettings>();

            settings.ShowCreateSupportRequestLink = model.ShowCreateSupportRequestLink;
            settings.QuoteAutomaticNumbering = model.QuoteAutomaticNumbering;
            // Start numbers are copied as posted; this action applies no range check to them.
            settings.QuoteStartNumber = model.QuoteStartNumber;
            settings.InstallContractAutomaticNumbering = model.InstallContractAutomaticNumbering;
            settings.InstallContractStartNumber = model.InstallContractStartNumber;
            settings.MaintenanceContractAutomaticNumbering = model.MaintenanceContractAutomaticNumbering;
            settings.MaintenanceContractStartNumber = model.MaintenanceContractStartNumber;

            // Each property is saved under its own key through the expression overload, so these
            // seven calls write only these fields and not the whole settings object.
            await _settingService.SaveSettingAsync(settings, x => x.ShowCreateSupportRequestLink);
            await _settingService.SaveSettingAsync(settings, x => x.QuoteAutomaticNumbering);
            await _settingService.SaveSettingAsync(settings, x => x.QuoteStartNumber);
            await _settingService.SaveSettingAsync(settings, x => x.InstallContractAutomaticNumbering);
            await _settingService.SaveSettingAsync(settings, x => x.InstallContractStartNumber);
            await _settingService.SaveSettingAsync(settings, x => x.MaintenanceContractAutomaticNumbering);
            await _settingService.SaveSettingAsync(settings, x => x.MaintenanceContractStartNumber);

            // The message is queued now and shows on the page returned below.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugins.Saved"));

            // This returns the GET result instead of redirecting, so the permission check runs
            // again, the settings are reloaded and the view shows the saved values, while the
            // browser's address stays on the POST.
            return await Configure();
        }

        #endregion
    }
}
