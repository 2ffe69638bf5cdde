/*
 * Validates a GalmeRenInstallModel: Name, Body, InstallStartDateUtc and InstallPeriodDays must all
 * be non-empty, and text fields must fit the galmeren_install column lengths. Each rule carries
 * its own localized message, looked up when the validator is built. All rules are evaluated, so
 * several failures can be reported at once.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class GalmeRenInstallValidator : BaseNopValidator<GalmeRenInstallModel>
    {
        #region Ctor

        public GalmeRenInstallValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            RuleFor(model => model.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenInstallRequired"));

            // NotEmpty fails on null and, for a non-nullable date, on its default value.
            RuleFor(model => model.InstallStartDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.InstallStartDateRequired"));

            // If InstallPeriodDays is numeric, a period of 0 days is rejected as empty.
            RuleFor(model => model.InstallPeriodDays).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.InstallPeriodDaysRequired"));

            // Column length limits come from the galmeren_install mapping.
            SetDatabaseValidationRules<Domain.galmeren_install>(mappingEntityAccessor);
        }


        #endregion
    }
}
