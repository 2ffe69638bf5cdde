using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a Elev Stage list model
    /// </summary>
    public record ElevStageListModel : BasePagedListModel<ElevStageModel>
    {
    }
}
