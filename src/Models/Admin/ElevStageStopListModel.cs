using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a paged list of Elev Stage Stops
    /// </summary>

    public record ElevStageStopListModel : BasePagedListModel<ElevStageStopModel>
    {
    }
}
