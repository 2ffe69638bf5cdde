/*
 * Carries one line of a materials requisition in the admin area, with each labelled field's
 * display name taken from a localized resource key. Quantity, UnitPrice and Total are nullable, so
 * a line can be bound with any of them left blank.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevStageMaterialsRequisitionDetail model
/// </summary>
public record ElevStageMaterialsRequisitionDetailModel : BaseNopEntityModel
{
	#region Properties

	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ProductId")]
	public int ProductId { get; set; }

	/// <summary>
	/// Has no resource display name, so it gets no localized label and sits beside ProductId.
	/// </summary>
	public string ProductName { get; set; }

	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.Quantity")]
	public decimal? Quantity { get; set; }

	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.UnitPrice")]
	public decimal? UnitPrice { get; set; }

	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.Total")]
	public decimal? Total { get; set; }

	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.FromStore")]
	public bool FromStore { get; set; }

	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.DisplayOrder")]
	public int DisplayOrder { get; set; }

	/// <summary>
	/// Links the line to its parent requisition; the search model carries the same key.
	/// </summary>
	[NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ElevStageMaterialsRequisitionId")]
	public int ElevStageMaterialsRequisitionId { get; set; }

	#endregion
}
