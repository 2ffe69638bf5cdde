using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevMachineType list model
/// </summary>
public partial record ElevMachineTypeListModel : BasePagedListModel<ElevMachineTypeModel>
{
}
