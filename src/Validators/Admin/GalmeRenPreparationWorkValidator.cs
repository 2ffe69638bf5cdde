/*
 * Validates a GalmeRenPreparationWorkModel: Name is the only field given a required rule here, and
 * string fields are otherwise limited by the column lengths of the galmeren_preparationwork
 * mapping.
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
    public class GalmeRenPreparationWorkValidator : BaseNopValidator<GalmeRenPreparationWorkModel>
    {
        #region Ctor

        public GalmeRenPreparationWorkValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // The error text is the shared namerequired resource, fetched when the validator is
            // constructed.
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // Adds length limits from the galmeren_preparationwork mapping, so overlong text fails
            // here.
            SetDatabaseValidationRules<Domain.galmeren_preparationwork>(mappingEntityAccessor);
        }


        #endregion
    }
}
