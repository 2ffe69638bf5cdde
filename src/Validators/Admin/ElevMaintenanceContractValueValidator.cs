/*
 * Validates the admin model for a maintenance contract value, where only the name is required; the
 * name-required resource key is shared with several other validators. Other limits come from the
 * contract-value entity's database mapping.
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
    public partial class ElevMaintenanceContractValueValidator : BaseNopValidator<ElevMaintenanceContractValueModel>
    {
        public ElevMaintenanceContractValueValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            SetDatabaseValidationRules<elev_maintenance_contract_value>(mappingEntityAccessor);
        }
    }
}
