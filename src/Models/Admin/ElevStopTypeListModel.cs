using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an elevator stop type list model
    /// </summary>
    public partial record ElevStopTypeListModel : BasePagedListModel<ElevStopTypeModel>
    {
    }
}
