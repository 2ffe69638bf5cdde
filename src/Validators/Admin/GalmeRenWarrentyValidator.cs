/*
 * Validates a warranty record, requiring name, body text, start date and separate machine and
 * parts warranty lengths, then adding column limits from the mapped warranty entity.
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
    public class GalmeRenWarrentyValidator : BaseNopValidator<GalmeRenWarrentyModel>
    {
        public GalmeRenWarrentyValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            RuleFor(x => x.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenWarrentyRequired"));
            // A start date left at its type's default value fails.
            RuleFor(x => x.WarrentyStartDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.WarrentyStartDateRequired"));
            // If these lengths are integers, 0 counts as empty, so a machine warranty of 0 years,
            // or on the next line a parts warranty of 0 months, is rejected.
            RuleFor(x => x.WarrentyOnMachineYears).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.WarrentyOnMachineYears"));
            RuleFor(x => x.WarrentyOnOtherPartsMonths).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.WarrentyOnOtherPartsMonths"));
            

            SetDatabaseValidationRules<galmeren_warrenty>(mappingEntityAccessor);
        }
    }
}
