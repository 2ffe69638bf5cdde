/*
 * Validates a supply terms record, requiring a name, body text, a start date and a supply period,
 * then adding column limits from the mapped supply entity.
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
    public class GalmeRenSupplyValidator : BaseNopValidator<GalmeRenSupplyModel>
    {
        public GalmeRenSupplyValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            RuleFor(x => x.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenSupplyRequired"));
            // A start date left at its type's default value counts as empty and fails.
            RuleFor(x => x.SupplyStartDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.SupplyStartDateRequired"));
            // For an integer period, 0 days is treated as missing, so 0 is rejected while 1 is
            // accepted.
            RuleFor(x => x.SupplyPeriodDays).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.SupplyPeriodDaysRequired"));
            

            SetDatabaseValidationRules<galmeren_supply>(mappingEntityAccessor);
        }
    }
}
