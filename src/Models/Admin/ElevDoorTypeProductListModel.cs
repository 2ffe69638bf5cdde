using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents elevator door type product model list model
    /// </summary>
    public record ElevDoorTypeProductListModel : BasePagedListModel<ProductElevDoorTypeModel>
    {
    }
}
