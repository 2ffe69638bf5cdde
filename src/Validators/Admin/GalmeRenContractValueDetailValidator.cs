/*
 * Validates a GalmeRenContractValueDetailModel by requiring Name, DueDate, ElevStageId,
 * ElevStageDetailId and PaymentPercentage, and by adding length limits from the
 * galmeren_contract_value mapping. All five required-field rules run on every validation. Each has
 * its own localized message, fetched when the validator is constructed.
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
    public class GalmeRenContractValueDetailValidator : BaseNopValidator<GalmeRenContractValueDetailModel>
    {
        #region Ctor

        public GalmeRenContractValueDetailValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // NotEmpty fails on null and, for a non-nullable date, on its default value, so a
            // DueDate that was never set is rejected.
            RuleFor(model => model.DueDate).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.DueDaterequired"));

            // A numeric id of 0 counts as empty, so a model with no stage chosen fails; the same
            // holds for ElevStageDetailId below.
            RuleFor(model => model.ElevStageId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevStagerequired"));

            RuleFor(model => model.ElevStageDetailId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevStageDetailrequired"));

            // If PaymentPercentage is numeric, a value of 0 is rejected as empty rather than
            // accepted as zero percent.
            RuleFor(model => model.PaymentPercentage).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.PaymentPercentagerequired"));

            // Column length limits come from the galmeren_contract_value mapping.
            SetDatabaseValidationRules<Domain.galmeren_contract_value>(mappingEntityAccessor);
        }


        #endregion
    }
}
