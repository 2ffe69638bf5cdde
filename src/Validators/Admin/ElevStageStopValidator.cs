/*
 * Validates the admin form that records a stage stopping, in the same shape as the resume
 * validator: stage, stop reason and stop date must be present, and the elev_stage_stop mapping
 * adds its database rules.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevStageStopValidator : BaseNopValidator<ElevStageStopModel>
{
    public ElevStageStopValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        RuleFor(x => x.StageId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StageIdRequired"));

        // The stop reason id fails when it is null or, if non-nullable, when it is left at 0.
        RuleFor(x => x.StopReasonId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StopReasonIdRequired"));

        RuleFor(x => x.StopDateUtc).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StopDateUtcRequired"));

        // The mapping rules are added after the three field rules and are checked together with
        // them.
        SetDatabaseValidationRules<elev_stage_stop>(mappingEntityAccessor);
    }
}
