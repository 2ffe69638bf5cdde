// Stand-in for the Nop platform's admin ProductModel, a product row of the admin product grids (Nop.Web).
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Web.Areas.Admin.Models.Catalog;

/// <summary>The product fields the stand-in's Product has, plus its search-engine name.</summary>
public partial record ProductModel : BaseNopEntityModel, ILocalizedModel<ProductLocalizedModel>, IDiscountSupportedModel, IStoreMappingSupportedModel
{
    [NopResourceDisplayName("Admin.Catalog.Products.Fields.ProductType")]
    public int ProductTypeId { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Sku")]
    public string Sku { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.SeName")]
    public string SeName { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Price")]
    public decimal Price { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.StockQuantity")]
    public int StockQuantity { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Length")]
    public decimal Length { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Width")]
    public decimal Width { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Height")]
    public decimal Height { get; set; }

    [NopResourceDisplayName("Admin.Catalog.Products.Fields.Published")]
    public bool Published { get; set; }

    public IList<ProductLocalizedModel> Locales { get; set; } = new List<ProductLocalizedModel>();
}
