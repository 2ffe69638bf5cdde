/*
 * Gives each external plate row one cascading foreign key to a catalog Product. The elevator table
 * references these rows, so deleting the product also reaches the elevators.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenExternalPlateBuilder : NopEntityBuilder<elev_gen_external_plate>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade);
    }
}
