/*
 * Carries the filters an admin maintenance list posts back when searching: the id of the chosen
 * finished-state option, an optional created-on date range and free search text. It also carries
 * the dropdown items the view renders for that state, on top of the members inherited from
 * BaseSearchModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a maintenance search model
/// </summary>
public record GalmeRenMaintenanceSearchModel : BaseSearchModel
{
    #region Ctor

    public GalmeRenMaintenanceSearchModel()
    {
        // Starts the option list empty rather than null, so items can be added before the view is
        // rendered.
        AvailableGalmeRenMaintenanceFinishedOptions = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Holds the value of the item picked from AvailableGalmeRenMaintenanceFinishedOptions; since
    /// it is an int, an unposted value binds as 0.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.GalmeRenMaintenanceFinished")]
    public int SearchGalmeRenMaintenanceFinishedId { get; set; }
    
    public IList<SelectListItem> AvailableGalmeRenMaintenanceFinishedOptions { get; set; }
    
    /// <summary>
    /// Both bounds are nullable, so either end of the date range can be left open.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
    public string SearchText { get; set; }
    #endregion
}
