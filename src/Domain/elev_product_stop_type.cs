/*
 * Join row that links a product to a stop type, with a required DisplayOrder.
 */
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_product_stop_type : BaseEntity
{
    public int ProductId { get; set; }
    public int ElevStopTypeId { get; set; }

    public int DisplayOrder { get; set; }
}
