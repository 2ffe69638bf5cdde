using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevMachineRoomSite list model
/// </summary>
public partial record ElevMachineRoomSiteListModel : BasePagedListModel<ElevMachineRoomSiteModel>
{
}
