using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a list model 
    /// </summary>
    public record ElevStageDetailListModel : BasePagedListModel<ElevStageDetailModel>
    {
    }
}
