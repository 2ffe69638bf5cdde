using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a art preparation work list model
    /// </summary>
    public record GalmeRenPreparationWorkListModel : BasePagedListModel<GalmeRenPreparationWorkModel>
    {
    }
}
