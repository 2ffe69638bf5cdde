using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a list of Contract model
/// </summary>
public record ElevMaintenanceContractListModel : BasePagedListModel<ElevMaintenanceContractModel>
{
}
