/*
 * Checks the admin model for a warranty and maintenance certificate before it is saved. Nine
 * fields must be filled in, each reporting its own localized message. After those rules, limits
 * read from the database mapping of elev_warranty_maintenance_certificate are added. Validation
 * runs every rule and collects all failures, so several messages can appear together.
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
    public class ElevWarrantyMaintenanceCertificateValidator : BaseNopValidator<ElevWarrantyMaintenanceCertificateModel>
    {
        public ElevWarrantyMaintenanceCertificateValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // For text fields such as Title and the two notes, NotEmpty fails on null, empty or
            // whitespace-only values.
            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.nameRequired"));
            RuleFor(x => x.CustomerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificateRep.CustomerIdRequired"));
            // A certificate date left at the default DateTime counts as empty and is rejected.
            RuleFor(x => x.WarrantyMaintenanceCertificateDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificateRep.WarrantyMaintenanceCertificateDateUtcRequired"));
            // For the id fields, NotEmpty treats 0 as empty, so an unselected type, corporate or
            // receipt report fails.
            RuleFor(x => x.ElevTypeId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.ElevTypeIdRequired"));
            RuleFor(x => x.CorporateId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.CorporateIdRequired"));
            // Whatever type the certificate number has, NotEmpty fails on null or on that type's
            // default value.
            RuleFor(x => x.WarrantyMaintenanceCertificateNum).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.WarrantyMaintenanceCertificateNumRequired"));
            RuleFor(x => x.ElevReceiptReportId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.ReceiptReportIdRequired"));
            RuleFor(x => x.MaintenanceNote).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.MaintenanceNoteRequired"));
            RuleFor(x => x.WarrantyNote).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.elevcontractextension.WarrantyNoteRequired"));
            // Adds limits from the mapped columns of the certificate entity, such as maximum text
            // lengths.
            SetDatabaseValidationRules<elev_warranty_maintenance_certificate>(mappingEntityAccessor);
        }
    }
}
