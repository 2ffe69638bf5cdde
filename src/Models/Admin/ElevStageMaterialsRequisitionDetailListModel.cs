using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a Elev Stage Materials Requisition Detail list model
    /// </summary>
    public record ElevStageMaterialsRequisitionDetailListModel : BasePagedListModel<ElevStageMaterialsRequisitionDetailModel>
    {
    }
}
