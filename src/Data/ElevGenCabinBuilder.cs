/*
 * Maps cabin rows, each tied to a catalog Product and to an elev_manufacture_of row, with both
 * keys cascading. Cabin product rows and elev_gen_elevator rows reference a cabin, so deleting it
 * cascades to them.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenCabinBuilder : NopEntityBuilder<elev_gen_cabin>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevManufactureOfId")
            .AsInt32()
            .ForeignKey<elev_manufacture_of>(onDelete: System.Data.Rule.Cascade);
    }
}
