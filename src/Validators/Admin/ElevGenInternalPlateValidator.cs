/*
 * Validates the admin internal plate model: a product and a name are required, and rules from the
 * mapping of elev_gen_internal_plate, such as length limits, are added after them.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevGenInternalPlateValidator : BaseNopValidator<ElevGenInternalPlateModel>
    {
        public ElevGenInternalPlateValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // A ProductId of 0 fails. The name check below is independent, so a form missing both
            // gets two messages.
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));

            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
        
            SetDatabaseValidationRules<elev_gen_internal_plate>(mappingEntityAccessor);
        }
    }
}
