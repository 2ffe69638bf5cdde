/*
 * Carries the filter choices and dropdown option lists used to search maintenance contract value
 * details in the admin area, on top of the paging fields inherited from BaseSearchModel. The
 * Search ids, dates and text hold the chosen filters, and the Hide flags tell a view whether to
 * show the corporation and store pickers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a maintenance contract value detail search model
/// </summary>
public record ElevMaintenanceContractValueDetailSearchModel : BaseSearchModel
{
    #region Ctor

    /// <summary>
    /// Each option list starts out empty rather than null, so a view can loop over it before any
    /// options are loaded.
    /// </summary>
    public ElevMaintenanceContractValueDetailSearchModel()
    {
        AvailablePaidOrNotOptions = new List<SelectListItem>();
        AvailableCorporations = new List<SelectListItem>();
        AvailableStores = new List<SelectListItem>();
        AvailableCustomers = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Ties the search to one parent contract value; unlike the other filters, it carries no
    /// display label.
    /// </summary>
    public int ElevMaintenanceContractValueId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.SearchPaidOrNotId")]
    public int SearchPaidOrNotId { get; set; }

    public IList<SelectListItem> AvailablePaidOrNotOptions { get; set; }

    /// <summary>
    /// Both date bounds are nullable, so a bound left unset stays null instead of defaulting to
    /// DateTime.MinValue.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
    public string SearchText { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CustomerName")]
    public int SearchCustomerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchCorporation")]
    public int SearchCorporationId { get; set; }

    /// <summary>
    /// When true, a view can leave out the corporation picker even if AvailableCorporations has
    /// entries.
    /// </summary>
    public bool HideCorporationList { get; set; }

    public bool HideStoresList { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StoreName")]
    public int SearchStoreId { get; set; }

    public IList<SelectListItem> AvailableCorporations { get; set; }

    public IList<SelectListItem> AvailableStores { get; set; }

    public IList<SelectListItem> AvailableCustomers { get; set; }
    #endregion
}
