using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents ElevType search model
    /// </summary>
    public record ElevTypeSearchModel : BaseSearchModel
    {
    }
}
