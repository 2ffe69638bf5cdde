using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a art preparation work search model
    /// </summary>
    public record GalmeRenPreparationWorkSearchModel : BaseSearchModel
    {
    }
}
