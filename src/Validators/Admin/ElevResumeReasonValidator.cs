/*
 * Validates the admin resume-reason form by requiring a non-blank name and adding rules derived
 * from how elev_resume_reason is mapped to the database.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevResumeReasonValidator : BaseNopValidator<ElevResumeReasonModel>
{
    public ElevResumeReasonValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        // The message uses the same namerequired resource key as the other name checks.
        RuleFor(x => x.Name).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

        SetDatabaseValidationRules<elev_resume_reason>(mappingEntityAccessor);
    }
}
