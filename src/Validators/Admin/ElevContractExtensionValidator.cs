/*
 * Validates the admin contract extension model, requiring a title, a contract reference and an
 * extension date, then adding column limits from the mapped contract extension entity.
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
    public class ElevContractExtensionValidator : BaseNopValidator<ElevContractExtensionModel>
    {
        public ElevContractExtensionValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.nameRequired"));
            // An integer ContractId of 0 is treated as empty, so an extension cannot be saved
            // without a contract chosen.
            RuleFor(x => x.ContractId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ContractRequired"));
            // ExtensionDateUtc fails when it still holds its type's default value.
            RuleFor(x => x.ExtensionDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ExtensionDateUtcRequired"));
            

            SetDatabaseValidationRules<elev_contract_extension>(mappingEntityAccessor);
        }
    }
}
