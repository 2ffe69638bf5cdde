/*
 * One product line of a changed-parts assay. Total is stored beside Quantity and UnitPrice, and
 * nothing in this class computes it from them.
 */
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_changed_parts_assay_detail : BaseEntity
{
    public decimal? Quantity { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? Total { get; set; }
    public int ProductId { get; set; }
    public int? DisplayOrder { get; set; }
    public int ElevChangedPartsAssayId { get; set; }
}
