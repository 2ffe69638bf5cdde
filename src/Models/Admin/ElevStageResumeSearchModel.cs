/*
 * Search filters for the admin list of stage-resume records. They hold an optional created-on date
 * range, a stage and a resume reason chosen by id from their dropdown lists, and the paging fields
 * inherited from BaseSearchModel.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageResumeSearchModel : BaseSearchModel
{

    /// <summary>
    /// Both option lists start empty, so a new search model never holds null lists.
    /// </summary>
    public ElevStageResumeSearchModel()
    {
        AvailableStageDetailNames = new List<SelectListItem>();
        AvailableResumeReasons = new List<SelectListItem>();
    }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.StageName")]
    public int StageDetailId { get; set; }
    public IList<SelectListItem> AvailableStageDetailNames { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_resume.ResumeReasonId")]
    public int ResumeReasonId { get; set; }
    public IList<SelectListItem> AvailableResumeReasons { get; set; }
}
