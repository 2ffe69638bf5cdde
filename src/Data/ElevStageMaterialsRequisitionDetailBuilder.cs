/*
 * Maps requisition line items: each elev_stage_materials_requisition_detail row links one Product
 * to one elev_stage_materials_requisition.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Catalog;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevStageMaterialsRequisitionDetailBuilder : NopEntityBuilder<elev_stage_materials_requisition_detail>
    {
        /// <summary>
        /// Both keys cascade, so deleting the parent requisition or the product removes the line,
        /// and deletes that cascade into requisitions reach here too.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
            .WithColumn(nameof(elev_stage_materials_requisition_detail.ProductId)).AsInt32()
            .ForeignKey<Product>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_stage_materials_requisition_detail.ElevStageMaterialsRequisitionId)).AsInt32()
            .ForeignKey<elev_stage_materials_requisition>(onDelete: Rule.Cascade);
    }
}
