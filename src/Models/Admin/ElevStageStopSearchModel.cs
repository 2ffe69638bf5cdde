/*
 * Holds the filter values for the admin list of elev_stage_stop records: an optional created-on
 * date range, a stage detail id and a stop reason id, each id paired with its own list of dropdown
 * options. Paging values come from the nopCommerce BaseSearchModel it derives from.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a elev_stage_stop search model
/// </summary>
public record ElevStageStopSearchModel : BaseSearchModel
{
    #region Ctor

    public ElevStageStopSearchModel()
    {
        // Both option lists start empty so the search form can render before any options are
        // added.
        AvailableStageDetailNames = new List<SelectListItem>();
        AvailableStopReasons = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail")]
    public int StageDetailId { get; set; }
    public IList<SelectListItem> AvailableStageDetailNames { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StopReasonId")]
    public int StopReasonId { get; set; }
    public IList<SelectListItem> AvailableStopReasons { get; set; }

    #endregion
}
