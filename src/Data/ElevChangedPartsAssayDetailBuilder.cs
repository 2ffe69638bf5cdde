/*
 * Maps assay detail rows as line items that tie a catalog Product to an elev_changed_parts_assay.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Catalog;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevChangedPartsAssayDetailBuilder : NopEntityBuilder<elev_changed_parts_assay_detail>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // Both keys cascade, so deleting either the product or the parent assay deletes the
            // detail row. Unlike the assay itself, many details may share one parent.
            table.WithColumn(nameof(elev_changed_parts_assay_detail.ProductId)).AsInt32()
                .ForeignKey<Product>(onDelete: Rule.Cascade).WithColumn(nameof(elev_changed_parts_assay_detail.ElevChangedPartsAssayId)).AsInt32()
                .ForeignKey<elev_changed_parts_assay>(onDelete: Rule.Cascade);
        }
    }
}
