/*
 * Maps the items recorded as changed on a status report, pairing each elev_status_report with a
 * Product.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Catalog;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevStatusReportChangedItemBuilder : NopEntityBuilder<elev_status_report_changed_item>
    {
        /// <summary>
        /// Both keys cascade, so a row is deleted when either its report or its product is deleted,
        /// and no item outlives its parent.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
            .WithColumn(nameof(elev_status_report_changed_item.ElevStatusReportId)).AsInt32()
            .ForeignKey<elev_status_report>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_status_report_changed_item.ProductId)).AsInt32()
            .ForeignKey<Product>(onDelete: Rule.Cascade);
    }
}
