/*
 * Carries the filter inputs for the admin supply list search: a finished-state choice picked from
 * a select list, an optional creation date range and free text, with paging inherited from
 * BaseSearchModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenSupplySearchModel : BaseSearchModel
{
    #region Ctor

    public GalmeRenSupplySearchModel()
    {
        // Starts the option list empty, so the caller must fill it before the dropdown is rendered
        // or the dropdown shows no choices.
        AvailableGalmeRenSupplyFinishedOptions = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Holds the value of the option chosen from AvailableGalmeRenSupplyFinishedOptions.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.GalmeRenSupplyFinished")]
    public int SearchGalmeRenSupplyFinishedId { get; set; }

    public IList<SelectListItem> AvailableGalmeRenSupplyFinishedOptions { get; set; }

    /// <summary>
    /// Both date bounds are nullable, so either end of the range can be left open.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    public DateTime? CreatedOnFrom { get; set; }

    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
    public string SearchText { get; set; }

    #endregion
}
