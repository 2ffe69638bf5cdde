using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevMachinePosition list model
/// </summary>
public partial record ElevMachinePositionListModel : BasePagedListModel<ElevMachinePositionModel>
{
}
