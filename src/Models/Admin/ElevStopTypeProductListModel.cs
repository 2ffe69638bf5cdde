using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents ElevStopType product list model
    /// </summary>
    public record ElevStopTypeProductListModel : BasePagedListModel<ElevStopTypeProductModel>
    {
    }
}
