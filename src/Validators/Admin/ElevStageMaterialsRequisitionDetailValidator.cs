/*
 * Validates one line of a materials requisition in the admin area: a product must be given, and
 * rules from the elev_stage_materials_requisition_detail mapping are added.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevStageMaterialsRequisitionDetailValidator : BaseNopValidator<ElevStageMaterialsRequisitionDetailModel>
{
    public ElevStageMaterialsRequisitionDetailValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        // A non-nullable product id of 0 counts as empty and fails with the shared
        // Common.ProductRequired message.
        RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));

        SetDatabaseValidationRules<elev_stage_materials_requisition_detail>(mappingEntityAccessor);
    }
}
