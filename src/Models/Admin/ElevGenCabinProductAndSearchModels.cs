/*
 * Admin view models for cabins: a product row links one product (id, name, SKU, display order) to
 * a cabin, a product search model limits listing to one cabin, and a cabin search model carries a
 * title filter. Labels come from localized resource keys.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevGenCabinProductModel : BaseNopEntityModel
{
    #region Properties

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductSku")]
    public string ProductSku { get; set; }

    [NopResourceDisplayName("admin.catalog.products.fields.displayorder")]
    public int DisplayOrder { get; set; }

    /// <summary>
    /// Links this product row back to its owning cabin; unlike the fields above, it has no display
    /// label.
    /// </summary>
    public int ElevGenCabinId { get; set; }

    #endregion
}

public record ElevGenCabinProductSearchModel : BaseSearchModel
{
    #region Properties
    /// <summary>
    /// Id of the cabin whose product rows are being requested.
    /// </summary>
    public int ElevGenCabinId { get; set; }

    #endregion
}

public record ElevGenCabinSearchModel : BaseSearchModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
