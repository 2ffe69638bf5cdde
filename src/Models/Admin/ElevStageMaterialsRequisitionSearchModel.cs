/*
 * Holds the filter values and dropdown options for an admin search over stage materials
 * requisitions, and extends nopCommerce's BaseSearchModel. Labels come from locale resource keys.
 * The two creation dates use the nullable date editor, so either bound may be left empty.
 */
using Nop.Web.Framework.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using FluentValidation;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageMaterialsRequisitionSearchModel : BaseSearchModel
{
    #region Ctor

    /// <summary>
    /// Starts all four option lists empty, so code that fills them can add items without null
    /// checks.
    /// </summary>
    public ElevStageMaterialsRequisitionSearchModel()
    {
        AvailableCorporations = new List<SelectListItem>();
        AvailableStageDetails = new List<SelectListItem>();
        AvailableContracts = new List<SelectListItem>();
        AvailableElevGenElevators = new List<SelectListItem>();
    }

    #endregion

    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.SearchTitle")]
    public string SearchTitle { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    /// <summary>
    /// The four int filters are not nullable, so each holds 0 when no value is bound.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.SearchCorporationId")]
    public int SearchCorporationId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.SearchElevGenElevators")]
    public int SearchElevGenElevatorId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.SearchContracts")]
    public int SearchContractId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.SearchStageDetails")]
    public int SearchStageDetailId { get; set; }

    /// <summary>
    /// Each option list stays empty unless the code that prepares this model fills it.
    /// </summary>
    public IList<SelectListItem> AvailableElevGenElevators { get; set; }

    public IList<SelectListItem> AvailableContracts { get; set; }

    public IList<SelectListItem> AvailableStageDetails { get; set; }

    public IList<SelectListItem> AvailableCorporations { get; set; }

    /// <summary>
    /// Nothing in this model reads this flag. It is only carried to whatever uses the model.
    /// </summary>
    public bool HideCorporationList { get; set; }

    #endregion
}
