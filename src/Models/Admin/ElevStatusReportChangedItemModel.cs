/*
 * Holds one changed item line of an ElevStatusReport for the admin area: the product, an optional
 * quantity, unit price and total, and the owning report id. Each labelled property takes its
 * display label from a localized resource key.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
public record ElevStatusReportChangedItemModel: BaseNopEntityModel
{
    #region Properties
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Quantity")]
    public decimal? Quantity { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.UnitPrice")]
    public decimal? UnitPrice { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Total")]
    public decimal? Total { get; set; }

    /// <summary>
    /// This property has no display attribute; it links the item to its parent report.
    /// </summary>
    public int ElevStatusReportId { get; set; }
    #endregion
}
