using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevMachinePosition search model
/// </summary>
public partial record ElevMachinePositionSearchModel : BaseSearchModel
{
}
