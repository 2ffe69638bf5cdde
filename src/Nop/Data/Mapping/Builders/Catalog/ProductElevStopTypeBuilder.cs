/*
 * Maps the elev_product_stop_type entity to a table with two integer columns, each a cascading
 * foreign key: one to a stop type and one to a catalog product.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;



namespace Nop.Data.Mapping.Builders.Catalog
{
    public class ProductElevStopTypeBuilder : NopEntityBuilder<elev_product_stop_type>
    {
        #region Methods

        /// <summary>
        /// Apply entity configuration
        /// </summary>
        /// <param name="table">Create table expression builder</param>
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // Because both foreign keys cascade, deleting either a stop type or a product also
            // deletes the rows here that reference it.
            table
                .WithColumn(nameof(elev_product_stop_type.ElevStopTypeId)).AsInt32()
                .ForeignKey<elev_stop_type>(onDelete: System.Data.Rule.Cascade)
                .WithColumn(nameof(elev_product_stop_type.ProductId)).AsInt32()
                .ForeignKey<Core.Domain.Catalog.Product>(onDelete: System.Data.Rule.Cascade);
        }

        #endregion
    }
}
