/*
 * Validates a GalmeRenContractCopyModel: Name and Body must both be non-empty, and string fields
 * are bounded by the galmeren_contract_copy mapping. Each rule is checked on its own, so a model
 * missing both fields reports two messages, in the order the rules are added.
 */
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class GalmeRenContractCopyValidator : BaseNopValidator<GalmeRenContractCopyModel>
    {
        #region Ctor

        public GalmeRenContractCopyValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // Body has its own resource key, so its message can differ from the shared Name
            // message.
            RuleFor(model => model.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenContractCopyRequired"));

            // Adds length limits from the galmeren_contract_copy mapping, so overlong text fails
            // here.
            SetDatabaseValidationRules<Domain.galmeren_contract_copy>(mappingEntityAccessor);
        }


        #endregion
    }
}
