/*
 * Checks the admin model for an elevator status report before it is saved. Three text fields, a
 * status date and three person ids are required, each with a localized message. Limits from the
 * database mapping of elev_status_report are added after these rules.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevStatusReportValidator : BaseNopValidator<ElevStatusReportModel>
    {
        public ElevStatusReportValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {

            // Title, Problem and ReasonOfMalfunction are text, and NotEmpty fails for each one
            // that is null, empty or whitespace only.
            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.TitleRequired"));
            RuleFor(x => x.Problem).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.ProblemRequired"));
            RuleFor(x => x.ReasonOfMalfunction).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.ReasonOfMalfunctionRequired"));
            // A status date left at the default DateTime counts as empty and fails.
            RuleFor(x => x.StatusDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.StatusDateUtcRequired"));
            // For the three ids, a value of 0 counts as empty, so each person must be chosen.
            RuleFor(x => x.MaintenanceManagerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.MaintenanceManagerIdRequired"));
            RuleFor(x => x.TechnicianId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.TechnicianIdRequired"));
            RuleFor(x => x.CustomerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.StatusDateUtcRequired"));

            // Adds limits taken from the mapped columns of elev_status_report.
            SetDatabaseValidationRules<elev_status_report>(mappingEntityAccessor);
        }
    }
}
