/*
 * Maps visits logged against a warranty card. Each visit cascades from its elev_warranty_card,
 * which in turn cascades from its contract and customer.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevWarrantyCardVisitBuilder : NopEntityBuilder<elev_warranty_card_visit>
    {
        public override void MapEntity(CreateTableExpressionBuilder table) => table
         .WithColumn(nameof(elev_warranty_card_visit.ElevWarrantyCardId)).AsInt32()
         .ForeignKey<elev_warranty_card>(onDelete: Rule.Cascade);
    }
}
