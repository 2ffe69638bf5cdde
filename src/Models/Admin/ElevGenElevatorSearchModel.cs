/*
 * Carries the filters of the admin elevator list on top of the paging fields inherited from
 * BaseSearchModel. The filters are a creation date range, free text, and chosen corporation,
 * machine, type, build type and quote ids. Each id filter pairs with a select list that fills its
 * drop-down. The constructor creates all five lists empty, so code can add items without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevGenElevatorSearchModel : BaseSearchModel
{
    #region Ctor

    public ElevGenElevatorSearchModel()
    {
        // The lists start empty, so they must be filled before the view renders or the drop-downs
        // show no options.
        AvailableCorporations = new List<SelectListItem>();
        AvailableElevMachines = new List<SelectListItem>();
        AvailableElevTypes = new List<SelectListItem>();
        AvailableElevBuildTypes = new List<SelectListItem>();
        AvailableQuotes = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Both date bounds are nullable, so either end of the range can stay open, and the
    /// DateNullable hint picks an editor that allows no date.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
    public string SearchText { get; set; }

    /// <summary>
    /// The id filters are plain ints, so a filter the request does not supply binds as 0.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchCorporation")]
    public int SearchCorporationId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMachineId")]
    public int SearchElevMachineId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevTypeId")]
    public int SearchElevTypeId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevBuildTypeId")]
    public int SearchElevBuildTypeId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum")]
    public int SearchQuoteId { get; set; }

    public IList<SelectListItem> AvailableQuotes { get; set; }

    public IList<SelectListItem> AvailableElevTypes { get; set; }

    public IList<SelectListItem> AvailableElevMachines { get; set; }

    public IList<SelectListItem> AvailableCorporations { get; set; }

    public IList<SelectListItem> AvailableElevBuildTypes { get; set; }

    /// <summary>
    /// Tells the view whether to leave out the corporation drop-down; nothing in this model sets
    /// it, so it defaults to false.
    /// </summary>
    public bool HideCorporationList { get;set; }

    #endregion
}
