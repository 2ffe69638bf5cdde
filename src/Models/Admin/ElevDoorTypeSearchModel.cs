using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents elevator door type search model
    /// </summary>
    public record ElevDoorTypeSearchModel : BaseSearchModel
    {
    }
}
