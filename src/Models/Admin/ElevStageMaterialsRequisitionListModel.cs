/*
 * Paged list of ElevStageMaterialsRequisitionModel items, with nothing added to the inherited
 * paging base.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevStageMaterialsRequisitionListModel: BasePagedListModel<ElevStageMaterialsRequisitionModel>
    {
        
    }
}
