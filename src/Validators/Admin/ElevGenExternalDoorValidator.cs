/*
 * Validates the admin external door model: a product and a door type must both be chosen, and then
 * rules from the mapping of elev_gen_external_door are added.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevGenExternalDoorValidator : BaseNopValidator<ElevGenExternalDoorModel>
    {
        public ElevGenExternalDoorValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));
        
            // ElevDoorTypeId of 0 fails, so a nonzero door type id is needed. ProductId above
            // follows the same rule, and the two are reported separately.
            RuleFor(x => x.ElevDoorTypeId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_door.ElevDoorTypeRequired"));

            SetDatabaseValidationRules<elev_gen_external_door>(mappingEntityAccessor);
        }
    }
}
