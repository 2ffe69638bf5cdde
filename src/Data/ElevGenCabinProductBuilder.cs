/*
 * Maps a link table between cabins and catalog Products, one key of each per row. Cascade deletes
 * remove a row when either side is deleted, and the pair has no declared unique constraint.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenCabinProductBuilder : NopEntityBuilder<elev_gen_cabin_product>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenCabinId")
            .AsInt32()
            .ForeignKey<elev_gen_cabin>(onDelete: System.Data.Rule.Cascade);
    }
}
