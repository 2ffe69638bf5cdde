/*
 * Maps external door rows, each pointing at a catalog Product and at a door type. Both keys
 * cascade, so deleting a door type deletes its doors and, through the elevator table's cascading
 * key, the elevators that use them.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenExternalDoorBuilder : NopEntityBuilder<elev_gen_external_door>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevDoorTypeId")
            .AsInt32()
            .ForeignKey<elev_door_type>(onDelete: System.Data.Rule.Cascade);
    }
}
