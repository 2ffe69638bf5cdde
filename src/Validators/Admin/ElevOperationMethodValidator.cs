/*
 * Validates the admin operation-method form by requiring a non-blank name and adding rules built
 * from the elev_operation_method entity's database mapping.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevOperationMethodValidator : BaseNopValidator<ElevOperationMethodModel>
{
    public ElevOperationMethodValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        RuleFor(x => x.Name).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

        // Mapping-based rules are added alongside the name rule, and both are checked each time
        // the model is validated.
        SetDatabaseValidationRules<elev_operation_method>(mappingEntityAccessor);
    }
}
