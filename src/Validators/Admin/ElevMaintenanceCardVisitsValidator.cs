/*
 * Validates the admin model for a maintenance card visit. A technician is always required, but the
 * visit date is required only when the model says a visit happened. Remaining column limits come
 * from the visit entity's database mapping.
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
    public partial class ElevMaintenanceCardVisitsValidator : BaseNopValidator<ElevMaintenanceCardVisitsModel>
    {
        public ElevMaintenanceCardVisitsValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.TechnicianId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.TechnicianIdRequired"));
            // When limits this NotEmpty check to models where DidYouVisit is true, so a record of
            // a missed visit may leave the date at its default value.
            RuleFor(x => x.VisitDateUtc).NotEmpty().When(xx=>xx.DidYouVisit).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.VisitDateRequired"));

            SetDatabaseValidationRules<elev_maintenance_card_visits>(mappingEntityAccessor);
        }
    }
}
