/*
 * Join row that links a product to a stage type, with a required DisplayOrder.
 */
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_product_stage_type : BaseEntity
{
    public int ProductId { get; set; }
    public int ElevStageTypeId { get; set; }

    public int DisplayOrder { get; set; }
}
