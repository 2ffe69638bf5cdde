/*
 * Carries one elev_stage_stop record between the admin pages and the plugin: a stage id and a stop
 * reason id, each with a name string beside it, an optional UTC stop date, and two lists of
 * dropdown options. The constructor creates both lists empty, so they are never null on a new
 * model.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a elev_stage_stop model
/// </summary>
public record ElevStageStopModel : BaseNopEntityModel
{
    #region Ctor

    public ElevStageStopModel()
    {
        // Starting empty lets a view loop over or bind the lists even when no options have been
        // added.
        AvailableStageDetailNames = new List<SelectListItem>();
        AvailableStopReasons = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// The stage id is labelled with the StageName resource key, not an id key.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StageName")]
    public int StageId { get; set; }
    public string StageName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StopReasonId")]
    public int StopReasonId { get; set; }
    public string StopReasonName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_stop.StopDateUtc")]
    public DateTime? StopDateUtc { get; set; }

    public IList<SelectListItem> AvailableStageDetailNames { get; set; }
    public IList<SelectListItem> AvailableStopReasons { get; set; }

    #endregion
}
