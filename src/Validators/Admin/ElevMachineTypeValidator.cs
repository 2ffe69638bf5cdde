/*
 * Validates the admin form model for a machine type. Both a product and a name are required, each
 * with a localized message, and further rules come from the database mapping of the machine type
 * entity.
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
    public class ElevMachineTypeValidator : BaseNopValidator<ElevMachineTypeModel>
    {
        public ElevMachineTypeValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // NotEmpty also fails when the id holds its type's default value, so a form with no
            // product chosen is rejected.
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            SetDatabaseValidationRules<elev_machine_type>(mappingEntityAccessor);
        }
    }
}
