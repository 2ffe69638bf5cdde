/*
 * Validates the admin door type model: Name must not be null, empty or whitespace, and rules from
 * the database mapping of elev_door_type, such as length limits, are added after it.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevDoorTypeValidator : BaseNopValidator<ElevDoorTypeModel>
    {
        public ElevDoorTypeValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // A name made only of spaces fails here too.
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
        
            SetDatabaseValidationRules<elev_door_type>(mappingEntityAccessor);
        }
    }
}
