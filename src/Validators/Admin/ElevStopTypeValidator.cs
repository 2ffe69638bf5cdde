/*
 * Checks the admin model for a stop type before it is saved. The name must be present, and further
 * limits come from the database mapping of the elev_stop_type entity.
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
    public class ElevStopTypeValidator : BaseNopValidator<ElevStopTypeModel>
    {
        public ElevStopTypeValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {


            // NotEmpty rejects a null, empty or whitespace-only name.
            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            SetDatabaseValidationRules<elev_stop_type>(mappingEntityAccessor);
        }
    }
}
