/*
 * Validates the admin build-type model: a name must be present, and field values must fit the
 * database columns mapped for the build-type entity.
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
    public class ElevBuildTypeValidator : BaseNopValidator<ElevBuildTypeModel>
    {
        public ElevBuildTypeValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // The column limits come from the mapping of elev_build_type, so changing that
            // entity's mapping changes what this model accepts.
            SetDatabaseValidationRules<elev_build_type>(mappingEntityAccessor);
        }
    }
}
