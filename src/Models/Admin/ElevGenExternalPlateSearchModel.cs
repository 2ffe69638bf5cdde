/*
 * Carries the filter for the external plate admin grid: a SearchTitle text, plus the paging fields
 * the base search model supplies.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevGenExternalPlate search model
/// </summary>
public record ElevGenExternalPlateSearchModel : BaseSearchModel
{
    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
