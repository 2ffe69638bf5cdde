/*
 * Maps galmeren_preparationwork_detail rows as children of galmeren_preparationwork.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class GalmeRenPreparationWorkDetailBuilder : NopEntityBuilder<galmeren_preparationwork_detail>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // GalmeRenPreparationWorkId is an integer key, and cascade delete drops the details
            // together with their preparation work row.
            table.WithColumn(nameof(galmeren_preparationwork_detail.GalmeRenPreparationWorkId)).AsInt32()
                .ForeignKey<galmeren_preparationwork>(onDelete: Rule.Cascade);
        }
    }
}
