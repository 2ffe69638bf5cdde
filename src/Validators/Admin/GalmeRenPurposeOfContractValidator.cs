/*
 * Validates a GalmeRenPurposeOfContractModel by requiring Name and Body and applying length limits
 * from the galmeren_purposeofcontract mapping. The rules are independent, so each empty field adds
 * its own localized message, and a value that is present but too long fails the mapping rule
 * instead.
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
    public class GalmeRenPurposeOfContractValidator : BaseNopValidator<GalmeRenPurposeOfContractModel>
    {
        #region Ctor

        public GalmeRenPurposeOfContractValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // Body's message comes from a key of its own, so it can name the missing text instead
            // of reusing the Name message.
            RuleFor(model => model.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenPurposeOfContractRequired"));

            // Adds length limits from the galmeren_purposeofcontract mapping, so overlong text
            // fails here.
            SetDatabaseValidationRules<Domain.galmeren_purposeofcontract>(mappingEntityAccessor);
        }


        #endregion
    }
}
