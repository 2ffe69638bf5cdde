/*
 * Validates the admin emergency security model: Name must not be null, empty or whitespace, and
 * rules from the database mapping of elev_gen_emergency_security are added after it.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevGenEmergencySecurityValidator : BaseNopValidator<ElevGenEmergencySecurityModel>
    {
        public ElevGenEmergencySecurityValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // Validates the admin emergency security model: Name must not be null, empty or
            // whitespace, and rules from the database mapping of elev_gen_emergency_security are
            // added after it.
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("plugins.fenrinia.ixtetia.admin.NameRequired"));
        
            SetDatabaseValidationRules<elev_gen_emergency_security>(mappingEntityAccessor);
        }
    }
}
