/*
 * Checks an ElevAdditionalWorkModel before it is saved: Name must be filled in, and text fields
 * must also fit the column lengths of the elev_additional_work mapping. The localized error
 * message is looked up once, when the validator is built.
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
    public class ElevAdditionalWorkValidator : BaseNopValidator<ElevAdditionalWorkModel>
    {
        #region Ctor

        public ElevAdditionalWorkValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // NotEmpty rejects null, an empty string and a string made only of whitespace.
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            SetDatabaseValidationRules<Domain.elev_additional_work>(mappingEntityAccessor);
        }


        #endregion
    }
}
