using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents Elevator finishing list model
    /// </summary>
    public record ElevFinishingListModel : BasePagedListModel<ElevFinishingModel>
    {
    }
}
