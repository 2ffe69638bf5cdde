using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents elevator door type list model
    /// </summary>
    public record ElevDoorTypeListModel : BasePagedListModel<ElevDoorTypeModel>
    {
    }
}
