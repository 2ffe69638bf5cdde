using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a elev resume reason list model
    /// </summary>
    public record ElevResumeReasonListModel : BasePagedListModel<ElevResumeReasonModel>
    {
    }
}
