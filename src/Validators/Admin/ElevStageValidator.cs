/*
 * Checks the admin model for a stage before it is saved. Six fields are required, each reporting a
 * localized message, and the database mapping of elev_stage adds column-based limits.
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
    public class ElevStageValidator : BaseNopValidator<ElevStageModel>
    {
        public ElevStageValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {

            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            // For an id, NotEmpty treats the type's default value as missing, so an id of 0,
            // meaning nothing was picked, fails just like null.
            RuleFor(x => x.ContractId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ContractRequired"));
            // NotEmpty also fails on the default DateTime, so a start date that was never set is
            // rejected.
            RuleFor(x => x.StartDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage.StartDateUtcRequired"));
            RuleFor(x => x.ElevGenElevatorId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ElevatorRequired"));
            RuleFor(x => x.FinantialDepManagerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            RuleFor(x => x.TechnicalDepManagerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // Adds limits read from the mapped columns of elev_stage, such as maximum text
            // lengths.
            SetDatabaseValidationRules<elev_stage>(mappingEntityAccessor);
        }
    }
}
