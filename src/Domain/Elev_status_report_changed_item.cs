/*
 * One replaced part on a status report, holding a product with optional unit price, quantity and
 * total, keyed by ElevStatusReportId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;


namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_status_report_changed_item:BaseEntity,ILocalizedEntity
    {
        public int ProductId { get; set; }
        public decimal? UnitPrice { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? Total { get; set; }
        public int ElevStatusReportId { get; set; }
    }
}
