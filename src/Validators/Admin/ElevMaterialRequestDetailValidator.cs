/*
 * Validates a material request detail line, requiring only a chosen product, with its message
 * taken from a common resource key, before the detail entity's mapping rules are added.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;

using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public partial class ElevMaterialRequestDetailValidator : BaseNopValidator<ElevMaterialRequestDetailModel>
    {
        public ElevMaterialRequestDetailValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // If ProductId is numeric, NotEmpty rejects 0 as well as any missing value.
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));

            SetDatabaseValidationRules<elev_material_request_detail>(mappingEntityAccessor);
        }
    }
}
