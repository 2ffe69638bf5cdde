/*
 * Validates the admin changed-parts assay header, requiring its descriptive text, date and link to
 * a status report, each failure carrying its own localized message, and then applying column
 * limits from the mapped assay entity.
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
    public class ElevChangedPartsAssayValidator : BaseNopValidator<ElevChangedPartsAssayModel>
    {
        public ElevChangedPartsAssayValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.TitleRequired"));
            // For a non-nullable DateTime, NotEmpty fails on the default value DateTime.MinValue,
            // so an assay date left at its default is rejected.
            RuleFor(x => x.AssayDate).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.AssayDateRequired"));
            RuleFor(x => x.CustomerName).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.CustomerNameRequired"));
            RuleFor(x => x.Region).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.RegionRequired"));
            // With an integer id, 0 counts as empty, so the assay must carry a nonzero status
            // report id to pass.
            RuleFor(x => x.ElevStatusReportId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevStatusReportIdRequired"));
            

            SetDatabaseValidationRules<elev_changed_parts_assay>(mappingEntityAccessor);
        }
    }
}
