using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an elevator state model
    /// </summary>
    public record ElevGenStateModel : BaseNopModel
    {
    }
}
