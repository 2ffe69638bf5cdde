/*
 * Validates a GalmeRenMaintenanceModel: Name, Body, MaintenanceStartDateUtc and MaintenanceMonths
 * are required, and text fields are held to the column lengths of the galmeren_maintenance
 * mapping. Every rule is evaluated on each validation, so all missing fields are reported
 * together, each with its own localized message.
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
    public class GalmeRenMaintenanceValidator : BaseNopValidator<GalmeRenMaintenanceModel>
    {
        #region Ctor

        public GalmeRenMaintenanceValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            RuleFor(model => model.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenMaintenanceRequired"));

            // An unset start date fails, since NotEmpty rejects null and a non-nullable date left
            // at its default value.
            RuleFor(model => model.MaintenanceStartDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.MaintenanceStartDateRequired"));

            // If MaintenanceMonths is numeric, 0 months is treated as empty and rejected.
            RuleFor(model => model.MaintenanceMonths).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.MaintenancePeriodDaysRequired"));

            // Column length limits come from the galmeren_maintenance mapping.
            SetDatabaseValidationRules<Domain.galmeren_maintenance>(mappingEntityAccessor);
        }


        #endregion
    }
}
