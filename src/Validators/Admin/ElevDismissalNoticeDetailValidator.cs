/*
 * Validates the admin model for a dismissal notice detail line: a product must be chosen, and
 * rules derived from the mapped elev_dismissal_notice_detail table are added after it.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevDismissalNoticeDetailValidator : BaseNopValidator<ElevDismissalNoticeDetailModel>
    {
        public ElevDismissalNoticeDetailValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // A ProductId of 0 counts as empty and fails, so the line must reference a nonzero
            // product id.
            RuleFor(x => x.ProductId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ProductRequired"));
        
            SetDatabaseValidationRules<elev_dismissal_notice_detail>(mappingEntityAccessor);
        }
    }
}
