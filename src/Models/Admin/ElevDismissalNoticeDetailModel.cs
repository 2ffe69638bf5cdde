/*
 * Admin view model for one detail row of a dismissal notice, holding the product, amounts and
 * display order, each labelled through a locale resource key; the row Id comes from
 * BaseNopEntityModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public partial record ElevDismissalNoticeDetailModel : BaseNopEntityModel
{

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
    public string ProductName { get; set; }

    /// <summary>
    /// Amounts are nullable, so any of them may be left unset; Total is not computed here.
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Quantity")]
    public decimal? Quantity { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.UnitPrice")]
    public decimal? UnitPrice { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Total")]
    public decimal? Total { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.DisplayOrder")]
    public int DisplayOrder { get; set; }

    /// <summary>
    /// Links the row to its parent notice and has no display label.
    /// </summary>
    public int ElevDismissalNoticeId { get; set; }

}
