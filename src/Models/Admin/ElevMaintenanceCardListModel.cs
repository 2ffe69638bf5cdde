using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a list of <see cref="ElevMaintenanceCardModel"/>.
    /// </summary>
    public partial record ElevMaintenanceCardListModel : BasePagedListModel<ElevMaintenanceCardModel>
    {
    }
}
