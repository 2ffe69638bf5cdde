/*
 * Validates the admin model for a maintenance contract: the title, customer, elevator type,
 * corporate and contract number are required, and each of its three dates gets a round-trip format
 * check. The date rules share one format string and one culture, both built when the validator is
 * constructed. The other messages come from localized resources, and the mapping-derived rules are
 * added last.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;

using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;
using System;
using System.Globalization;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{

    public partial class ElevMaintenanceContractValidator : BaseNopValidator<ElevMaintenanceContractModel>
    {
        public ElevMaintenanceContractValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            var format = "dd/MM/yyyy";
            // A new CultureInfo instance is writable, so its calendar can be replaced; pinning it
            // to Gregorian means ToString writes the day, month and year by the Gregorian
            // reckoning.
            var culture=new CultureInfo("en-GB");
            culture.DateTimeFormat.Calendar = new GregorianCalendar();

            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.nameRequired"));
            RuleFor(x => x.CustomerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.CustomerIdRequired"));

            // The date is written as a two-digit day, two-digit month and four-digit year using
            // the en-GB culture, then parsed back with the invariant culture. The rule fails only
            // if that parse fails, and its message is a fixed English string rather than a
            // resource.
            RuleFor(x => x.MaintenanceContractDateUtc)
                    .Must(date => DateTime.TryParseExact(date.ToString(format, culture), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                    .WithMessage("Please enter a valid date in dd/MM/yyyy format.");

            RuleFor(x => x.MaintenanceContractStartDateUtc)
                .Must(date => DateTime.TryParseExact(date.ToString(format, culture), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                .WithMessage("Please enter a valid date in dd/MM/yyyy format.");

            RuleFor(x => x.MaintenanceContractEndDateUtc)
                .Must(date => DateTime.TryParseExact(date.ToString(format, culture), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                .WithMessage("Please enter a valid date in dd/MM/yyyy format."); 

            RuleFor(x => x.ElevTypeId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.ElevTypeIdRequired"));
            RuleFor(x => x.CorporateId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.CorporateIdRequired"));
            RuleFor(x => x.MaintenanceContractNum).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.MaintenanceContractNumRequired"));

            SetDatabaseValidationRules<elev_maintenance_contract>(mappingEntityAccessor);
        }
    }
}
