/*
 * Validates one detail line of a maintenance contract value, requiring a name, a due date and a
 * payment percentage, then adding rules from the mapping of the contract-value entity.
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
    public partial class ElevMaintenanceContractValueDetailValidator : BaseNopValidator<ElevMaintenanceContractValueDetailModel>
    {
        public ElevMaintenanceContractValueDetailValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {

            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            RuleFor(x => x.DueDate).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.DueDaterequired"));
            // NotEmpty treats a type's default as empty, so if this property is numeric, a
            // percentage of zero is rejected along with a missing one.
            RuleFor(x => x.PaymentPercentage).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.PaymentPercentagerequired"));
            SetDatabaseValidationRules<elev_maintenance_contract_value>(mappingEntityAccessor);
        }
    }
}
