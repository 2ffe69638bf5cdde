/*
 * Adds default values for the plugin's support-link and document-numbering settings when an
 * installed database lacks them, and leaves any value already stored alone. Each group depends on
 * its flag. Only when the flag is missing are the flag and its start number written, so a start
 * number that was saved on its own gets overwritten at that point.
 */
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Data.Migrations;
using Nop.Services.Configuration;
using FluentMigrator;

namespace Nop.Plugin.FenriNia.Ixtetia.Data.Migrations;

[NopMigration("2023-07-28 12:16:15", "4.50.0", UpdateMigrationType.Settings, MigrationProcessType.Update)]
public class SettingMigration : AutoReversingMigration
{
    public override void Up()
    {
        // Without an installed database there are no settings to read, so the migration does
        // nothing.
        if (!DataSettingsManager.IsDatabaseInstalled()) {
            return;
        }
        var settingService = EngineContext.Current.Resolve<ISettingService>();
        //do not use "SaveSetting" methods because  they load all settings (this migration is executed on application start)
        var settings = settingService.LoadSettingAsync<IxtetiaSettings>().Result;

        if (!settingService.SettingExistsAsync(settings, x => x.ShowCreateSupportRequestLink).Result) {
            settings.ShowCreateSupportRequestLink = true;

            // Saving only the named property writes that single setting key.
            settingService.SaveSettingAsync(settings, x => x.ShowCreateSupportRequestLink).Wait();
        }

        if (!settingService.SettingExistsAsync(settings, x => x.QuoteAutomaticNumbering).Result) {
            settings.QuoteAutomaticNumbering = true;
            // Start numbers are stored as strings; quotes begin at "8000".
            settings.QuoteStartNumber = "8000";
            settingService.SaveSettingAsync(settings, x => x.QuoteAutomaticNumbering).Wait();
            settingService.SaveSettingAsync(settings, x => x.QuoteStartNumber).Wait();
        }

        if (!settingService.SettingExistsAsync(settings, x => x.InstallContractAutomaticNumbering).Result)
        {
            settings.InstallContractAutomaticNumbering = true;
            settings.InstallContractStartNumber = "5000";
            settingService.SaveSettingAsync(settings, x => x.InstallContractAutomaticNumbering).Wait();
            settingService.SaveSettingAsync(settings, x => x.InstallContractStartNumber).Wait();
        }

        if (!settingService.SettingExistsAsync(settings, x => x.MaintenanceContractAutomaticNumbering).Result)
        {
            settings.MaintenanceContractAutomaticNumbering = true;
            settings.MaintenanceContractStartNumber = "3000";
            settingService.SaveSettingAsync(settings, x => x.MaintenanceContractAutomaticNumbering).Wait();
            settingService.SaveSettingAsync(settings, x => x.MaintenanceContractStartNumber).Wait();
        }
    }
}
