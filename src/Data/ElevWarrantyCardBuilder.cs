/*
 * Builds the warranty card table, tying each card to an elev_contract and a Customer, and
 * optionally to one elev_gen_elevator row.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevWarrantyCardBuilder : NopEntityBuilder<elev_warranty_card>
    {
        /// <summary>
        /// The trailing Nullable applies only to ElevGenElevatorId, so that column may be left
        /// empty, while the contract and customer columns have no such call.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
         .WithColumn(nameof(elev_warranty_card.ContractId)).AsInt32()
         .ForeignKey<elev_contract>(onDelete: Rule.Cascade)
         .WithColumn(nameof(elev_warranty_card.CustomerId)).AsInt32()
         .ForeignKey<Customer>(onDelete: Rule.Cascade)
         .WithColumn(nameof(elev_warranty_card.ElevGenElevatorId)).AsInt32()
         .ForeignKey<elev_gen_elevator>(onDelete: Rule.Cascade).Nullable();
    }
}
