/*
 * Maps a join table in which each row pairs one Product with one elev_door_type.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Catalog;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ProductElevDoorTypeBuilder : NopEntityBuilder<elev_product_door_type>
    {
        /// <summary>
        /// Deleting either side cascades here and removes only the pairing rows. The product or
        /// door type on the other side stays.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
            .WithColumn(nameof(elev_product_door_type.ElevDoorTypeId)).AsInt32()
            .ForeignKey<elev_door_type>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_product_door_type.ProductId)).AsInt32()
            .ForeignKey<Product>(onDelete: Rule.Cascade);
    }
}
