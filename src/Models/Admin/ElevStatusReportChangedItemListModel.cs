/*
 * Paged list record of ElevStatusReportChangedItemModel rows, adding nothing beyond the inherited
 * paging members.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevStatusReportChangedItemListModel : BasePagedListModel<ElevStatusReportChangedItemModel>
    {

    }
}
