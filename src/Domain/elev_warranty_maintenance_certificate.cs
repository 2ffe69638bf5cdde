/*
 * Entity for a warranty and maintenance certificate tied to a receipt report, customer,
 * corporation, store and elevator type, with project details and separate warranty and maintenance
 * notes.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;
namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_warranty_maintenance_certificate:BaseEntity,ILocalizedEntity,ISlugSupported,IAclSupported
    {
        /// <summary>
        /// This date and CreatedOnUtc are non-nullable, so they hold DateTime.MinValue if never
        /// assigned.
        /// </summary>
        public DateTime WarrantyMaintenanceCertificateDateUtc { get; set; }
        public string WarrantyMaintenanceCertificateNum { get; set; }
        public string Title { get; set; }
        public string Header { get; set; }
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public int ElevTypeId { get; set; }
        public string WarrantyNote { get; set; }
        public string MaintenanceNote { get; set; }
        public int StoreId { get; set; }
        public int ElevReceiptReportId { get; set; }
        public int CustomerId { get; set; }
        public int ElevatorsNumber { get; set; }
        public int CorporateId { get; set; }
        /// <summary>
        /// SubjectToAcl switches on access-control checks for this certificate.
        /// </summary>
        public bool SubjectToAcl { get; set; }
        public DateTime CreatedOnUtc { get; set; }
    }
}
