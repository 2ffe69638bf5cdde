/*
 * Logs a visit against a warranty card with an optional UTC date, notes and two booleans recording
 * whether the technician and the customer signed.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;


namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_warranty_card_visit:BaseEntity,ILocalizedEntity
    {
        public DateTime? VisitDateUtc { get; set; }
        public bool TechnicianSignature { get; set; }
        public bool CustomerSignature { get; set; }
        public int ElevWarrantyCardId { get; set; }
        public string Notes { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
    }
}
