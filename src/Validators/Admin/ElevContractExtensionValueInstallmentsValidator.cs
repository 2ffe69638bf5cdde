/*
 * Validates one contract extension installment, requiring a name and a payment share within 0 to
 * 1, plus the column limits of the mapped installment entity.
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
    public class ElevContractExtensionValueInstallmentsValidator : BaseNopValidator<ElevContractExtensionValueInstallmentsModel>
    {
        public ElevContractExtensionValueInstallmentsValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            // The share is a fraction, not a percent: 0.25 passes and 1.5 fails; for a plain
            // decimal, 0 fails NotEmpty, so the range is above 0 up to 1. WithMessageAwait binds
            // its text only to the last check in the chain.
            RuleFor(x => x.PaymentPercentage).NotEmpty().LessThanOrEqualTo(1m).GreaterThanOrEqualTo(0m).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.PaymentPercentageMustSmallerOne"));

            SetDatabaseValidationRules<elev_contractextension_value_installments>(mappingEntityAccessor);
        }
    }
}
