/*
 * Filters for the admin stage list: an optional created-on range, free search text, and stopped,
 * finished and contract choices. Each choice is stored as an int and paired with its own list of
 * selectable options.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageSearchModel : BaseSearchModel
{

    /// <summary>
    /// All three option lists start empty, so a new search model never holds null lists.
    /// </summary>
    public ElevStageSearchModel()
    {
        AvailableStopedOptions = new List<SelectListItem>();
        AvailableFinishedOptions = new List<SelectListItem>();
        AvailableContracts = new List<SelectListItem>();
    }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.SearchText")]
    public string SearchText { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.AvailableStopedOrNotId")]
    public int SearchStoppedId { get; set; }
    public IList<SelectListItem> AvailableStopedOptions { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.AvailableFinishedOrNotId")]
    public int SearchFinishedId { get; set; }
    public IList<SelectListItem> AvailableFinishedOptions { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.SearchInstallContractId")]
    public int SearchContractId { get; set; }
    public IList<SelectListItem> AvailableContracts { get; set; }
}
