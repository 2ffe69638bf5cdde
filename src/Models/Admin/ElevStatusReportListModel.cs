/*
 * Paged list record of ElevStatusReportModel rows, adding nothing beyond the inherited paging
 * members.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevStatusReportListModel : BasePagedListModel<ElevStatusReportModel>
    {

    }
}
