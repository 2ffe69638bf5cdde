/*
 * Validates the admin cabin model: a name, a product and an ElevManufactureOfId are required, each
 * with its own localized message, and rules from the mapped elev_gen_cabin table are added last.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevGenCabinValidator : BaseNopValidator<ElevGenCabinModel>
    {
        public ElevGenCabinValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.NameRequired"));

            // Both id rules fail on 0, so each reference must hold a nonzero id. The three rules
            // run independently, so a form missing all three reports three messages.
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));

            RuleFor(x => x.ElevManufactureOfId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ManufactureOfIdRequired"));
        
            SetDatabaseValidationRules<elev_gen_cabin>(mappingEntityAccessor);
        }
    }
}
