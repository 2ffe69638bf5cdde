using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevStageMaterialsRequisitionDetail search model
/// </summary>
public record ElevStageMaterialsRequisitionDetailSearchModel : BaseSearchModel
{
	#region Properties

	/// <summary>
	/// Restricts the listed lines to this one requisition; paging comes from BaseSearchModel.
	/// </summary>
	public int ElevStageMaterialsRequisitionId { get; set; }

	#endregion
}
