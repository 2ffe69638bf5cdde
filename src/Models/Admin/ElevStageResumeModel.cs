/*
 * Admin view model for one stage-resume record: an entity model holding the chosen stage and
 * resume reason as ids plus their display names, an optional UTC resume date, and the dropdown
 * option lists used to pick the stage and the reason.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageResumeModel : BaseNopEntityModel
{

    /// <summary>
    /// Both option lists start empty, so a newly built model never holds null lists; nothing here
    /// fills them.
    /// </summary>
    public ElevStageResumeModel()
    {
        AvailableStageDetailNames = new List<SelectListItem>();
        AvailableResumeReasons = new List<SelectListItem>();
    }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.StageName")]
    public int StageId { get; set; }
    public string StageName { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.ResumeReasonId")]
    public int ResumeReasonId { get; set; }
    public string ResumeReasonName { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.ResumeDateUtc")]
    public DateTime? ResumeDateUtc { get; set; }
    public IList<SelectListItem> AvailableStageDetailNames { get; set; }
    public IList<SelectListItem> AvailableResumeReasons { get; set; }
}
