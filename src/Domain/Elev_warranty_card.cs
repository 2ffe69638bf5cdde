/*
 * Entity for a warranty card on a contract and customer, with a start date, a month count, an end
 * date and an optional elevator link.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;
namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_warranty_card:BaseEntity,ILocalizedEntity,ISlugSupported,IAclSupported
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Start, months and end are stored separately and the class does not derive one from the
        /// others, so callers must keep all three consistent.
        /// </summary>
        public DateTime WarrantyStartDateUtc { get; set; }
        public int WarrantyMonths { get; set; }
        public DateTime WarrantyEndDateUtc { get; set; }
        public string ElevatorNum { get; set; }
        public int ContractId { get; set; }
        public bool Deleted { get; set; }
        public bool SubjectToAcl { get; set; }
        public int CustomerId { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
        public int? ElevGenElevatorId { get; set; }
    }
}
