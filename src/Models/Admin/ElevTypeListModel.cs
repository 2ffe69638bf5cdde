using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents ElevType list model
    /// </summary>
    public record ElevTypeListModel : BasePagedListModel<ElevTypeModel>
    {
    }
}
