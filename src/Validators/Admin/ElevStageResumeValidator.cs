/*
 * Validates the admin form that records a stage resuming: stage, resume reason and resume date are
 * required, each with a localized message, and rules from the elev_stage_resume mapping are added
 * after them.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevStageResumeValidator : BaseNopValidator<ElevStageResumeModel>
{
    public ElevStageResumeValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        // A non-nullable stage or reason id left at 0 fails NotEmpty.
        RuleFor(x => x.StageId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.StageIdRequired"));

        RuleFor(x => x.ResumeReasonId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.ResumeReasonIdRequired"));

        // Any date that is set passes, because NotEmpty does not compare it with the stage's start
        // or stop dates.
        RuleFor(x => x.ResumeDateUtc).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.ResumeDateUtcRequired"));

        SetDatabaseValidationRules<elev_stage_resume>(mappingEntityAccessor);
    }
}
