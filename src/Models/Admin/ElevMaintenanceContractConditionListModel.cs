using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a list of ContractCondition model
/// </summary>
public record ElevMaintenanceContractConditionListModel : BasePagedListModel<ElevMaintenanceContractConditionModel>
{
}
