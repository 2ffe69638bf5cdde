/*
 * Validates a GalmeRenGeneralConditionModel with one required-field rule on Name plus the length
 * rules from the galmeren_generalcondition mapping.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class GalmeRenGeneralConditionValidator : BaseNopValidator<GalmeRenGeneralConditionModel>
    {
        #region Ctor

        public GalmeRenGeneralConditionValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // The message is read from the shared namerequired resource, so rewording that
            // resource changes the Name error in every validator here that uses the key.
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // Adds length limits from the galmeren_generalcondition mapping, so overlong text
            // fails here.
            SetDatabaseValidationRules<Domain.galmeren_generalcondition>(mappingEntityAccessor);
        }


        #endregion
    }
}
