/*
 * Search model that narrows pledge listings to one receipt report's id.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevReceiptReportPledgeSearchModel : BaseSearchModel
{
    public int ElevReceiptReportId { get; set; }
}
