/*
 * Validates the admin stage-detail form: stage type, start date and technician are required, each
 * with its own localized message. Database rules are then added from the elev_stage entity's
 * mapping.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevStageDetailValidator : BaseNopValidator<ElevStageDetailModel>
{
    public ElevStageDetailValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        // An id left at its default, such as 0 for a non-nullable int, fails NotEmpty.
        RuleFor(x => x.ElevStageTypeId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.ElevStageTypeIdRequired"));

        // The start-date message uses a resource under the elev_stage prefix rather than
        // elev_stage_detail.
        RuleFor(x => x.StageStartDateUtc).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage.StartDateUtcRequired"));

        RuleFor(x => x.TechnicianId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.TechnicianIdRequired"));

        SetDatabaseValidationRules<elev_stage>(mappingEntityAccessor);
    }
}
