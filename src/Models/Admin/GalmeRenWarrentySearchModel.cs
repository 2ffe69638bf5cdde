/*
 * Holds the admin list filters for warranties: the chosen machine and other-parts completion
 * options, a creation-date range and free text. It also holds the option lists that fill the two
 * drop-downs, while paging settings come from BaseSearchModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a GalmeRenWarranty search model
/// </summary>
public record GalmeRenWarrentySearchModel : BaseSearchModel
{
    #region Ctor

    public GalmeRenWarrentySearchModel()
    {
        // Both option lists start empty so the view can render its drop-downs even before any
        // options are added.
        AvailableGalmeRenWarrentyMachineFinishedOptions = new List<SelectListItem>();
        AvailableGalmeRenWarrentyOtherPartsFinishedOptions = new List<SelectListItem>();

    }

    #endregion Ctor

    #region Properties
 
    /// <summary>
    /// Receives the value of the option picked from
    /// AvailableGalmeRenWarrentyMachineFinishedOptions; as a plain int it is 0 when nothing is
    /// posted.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.WarrentyFinished")]
    public int SearchGalmeRenWarrentyMachineFinishedId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.FinishedGalmeRenWarrentyOtherParts")]
    public int SearchGalmeRenWarrentyOtherPartsFinishedId { get; set; }

    public IList<SelectListItem> AvailableGalmeRenWarrentyMachineFinishedOptions { get; set; }
    public IList<SelectListItem> AvailableGalmeRenWarrentyOtherPartsFinishedOptions { get; set; }

    /// <summary>
    /// The DateNullable hint selects the nullable date editor, so a blank field binds to null and
    /// leaves that end of the range open.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
    public string SearchText { get; set; }
    #endregion Properties
}
