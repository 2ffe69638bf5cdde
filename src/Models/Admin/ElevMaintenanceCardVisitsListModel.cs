using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevMaintenance card visit list model
    /// </summary>
    public record ElevMaintenanceCardVisitsListModel : BasePagedListModel<ElevMaintenanceCardVisitsModel>
    {
    }
}
