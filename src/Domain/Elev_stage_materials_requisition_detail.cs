/*
 * One line of a materials requisition, holding a product with its unit price, an optional quantity
 * and total, and an optional display order.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage_materials_requisition_detail:BaseEntity,ILocalizedEntity
    {
        public int ProductId { get; set; }
        public int ElevStageMaterialsRequisitionId { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? Total { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
