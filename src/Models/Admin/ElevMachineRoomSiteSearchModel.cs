using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevMachineRoomSite search model
/// </summary>
public partial record ElevMachineRoomSiteSearchModel : BaseSearchModel
{
}
