/*
 * Validates the admin model for a maintenance-contract condition, requiring both the contract
 * reference and the condition text before the mapping-based rules are added.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;

using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public partial class ElevMaintenanceContractConditionValidator : BaseNopValidator<ElevMaintenanceContractConditionModel>
    {
        public ElevMaintenanceContractConditionValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {


            // These messages are fixed literals wrapped in completed tasks rather than localized
            // resource lookups, so they stay the same whatever the admin language is.
            RuleFor(x => x.ElevMaintenanceContractId).NotEmpty().WithMessageAwait(Task.FromResult("مطلوب اختيار عقد الصيانة"));
            RuleFor(x => x.Condition).NotEmpty().WithMessageAwait(Task.FromResult("مطلوب إدخال الشرط"));

            SetDatabaseValidationRules<elev_maintenance_card_visits>(mappingEntityAccessor);
        }
    }
}
