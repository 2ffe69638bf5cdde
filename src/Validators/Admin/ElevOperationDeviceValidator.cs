/*
 * Validates the admin operation-device form: the name must be non-blank, and further rules are
 * taken from the elev_operation_device entity's database mapping.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevOperationDeviceValidator : BaseNopValidator<ElevOperationDeviceModel>
{
    public ElevOperationDeviceValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        // NotEmpty fails on null, empty or whitespace-only names, and the localized message task
        // is started once, here in the constructor.
        RuleFor(x => x.Name).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

        SetDatabaseValidationRules<elev_operation_device>(mappingEntityAccessor);
    }
}
