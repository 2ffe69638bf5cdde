using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a elev resume reason search model
    /// </summary>
    public record ElevResumeReasonSearchModel : BaseSearchModel
    {
    }
}
