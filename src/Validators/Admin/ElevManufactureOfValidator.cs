/*
 * Validates the admin model for an elevator manufacturer entry by requiring a name, using the same
 * name-required resource as the contract-value validators, and adding the limits defined by its
 * entity's mapping.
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
    public partial class ElevManufactureOfValidator : BaseNopValidator<ElevManufactureOfModel>
    {
        public ElevManufactureOfValidator(ILocalizationService localizationService, 
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            SetDatabaseValidationRules<elev_manufacture_of>(mappingEntityAccessor);
        }
    }
}
