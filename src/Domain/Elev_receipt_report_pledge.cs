/*
 * Stores one pledge text for a receipt report, and the nullable DisplayOrder lets pledges be
 * ordered within the report.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_receipt_report_pledge:BaseEntity,ILocalizedEntity
    {
        public string Pledge { get; set; }
        public int ElevReceiptReportId { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
