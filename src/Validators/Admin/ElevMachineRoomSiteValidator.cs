/*
 * Validates the admin form model for a machine room site before it is saved. The name must be
 * filled in, and further rules come from how the matching entity is mapped to its database table.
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
    //Validator
    public class ElevMachineRoomSiteValidator : BaseNopValidator<ElevMachineRoomSiteModel>
    {
        public ElevMachineRoomSiteValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // NotEmpty rejects null, empty and whitespace-only names, and the error text is looked
            // up by resource key.
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            SetDatabaseValidationRules<elev_machine_room_site>(mappingEntityAccessor);
        }
    }
}
