/*
 * Validates one admin changed-parts assay detail line, requiring a product to be chosen and then
 * applying the column limits of its mapped entity.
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
    public class ElevChangedPartsAssayDetailValidator : BaseNopValidator<ElevChangedPartsAssayDetailModel>
    {
        public ElevChangedPartsAssayDetailValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // If ProductId is a plain integer, NotEmpty treats 0 as empty, so a line saved with no
            // product picked (id 0) is rejected.
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));

            SetDatabaseValidationRules<elev_changed_parts_assay_detail>(mappingEntityAccessor);
        }
    }
}
