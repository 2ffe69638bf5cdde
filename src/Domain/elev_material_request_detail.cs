/*
 * One line of a material request. Every field except ElevMaterialRequestId is nullable, so a line
 * can lack a product, a quantity or a price.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_material_request_detail : BaseEntity, ILocalizedEntity
{
    public int? ProductId { get; set; }
    public decimal? Quantity { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? Total { get; set; }
    public int? DisplayOrder { get; set; }

    public int ElevMaterialRequestId { get; set; }
}
