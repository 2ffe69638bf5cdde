/*
 * Join row that links a product to a door type, with a required DisplayOrder.
 */
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_product_door_type : BaseEntity
{
    public int ProductId { get; set; }
    public int ElevDoorTypeId { get; set; }

    public int DisplayOrder { get; set; }
}
