/*
 * Validates the admin bank model before it is saved: four required text fields each get their own
 * localized error, and limits from the mapped bank entity's database columns are then added on
 * top.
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
    public class ElevBankValidator : BaseNopValidator<ElevBankModel>
    {
        public ElevBankValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // NotEmpty rejects null, empty and whitespace-only strings, so a name of three spaces
            // fails with the localized required message.
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            RuleFor(x => x.AccountName).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_bank.AccountNameRequired"));
            RuleFor(x => x.AccountNumber).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_bank.AccountNumberRequired"));
            RuleFor(x => x.Iban).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_bank.IbanRequired"));

            // Runs after the explicit rules and adds checks drawn from the database mapping of
            // elev_bank, not from the model class itself.
            SetDatabaseValidationRules<elev_bank>(mappingEntityAccessor);
        }
    }
}
