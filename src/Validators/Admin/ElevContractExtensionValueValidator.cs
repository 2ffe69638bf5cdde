/*
 * Validates a contract extension value, requiring a name, a tax value and a pre-tax sum, then
 * adding column limits from the mapped value entity.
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
    public class ElevContractExtensionValueValidator : BaseNopValidator<ElevContractExtensionValueModel>
    {
        public ElevContractExtensionValueValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            // If Tax and SumWithoutTax are plain numbers, NotEmpty rejects zero, so entering 0 for
            // either one fails with its required message.
            RuleFor(x => x.Tax).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.TaxRequired"));
            RuleFor(x => x.SumWithoutTax).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.SumWithoutTaxRequired"));

            SetDatabaseValidationRules<elev_contractextension_value>(mappingEntityAccessor);
        }
    }
}
