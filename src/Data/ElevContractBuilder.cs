/*
 * Defines the contract table, giving each contract integer foreign keys to a quote, a customer, a
 * corporation and six galmeren tables. Every key cascades on delete, so deleting any one
 * referenced row also deletes the contracts that point at it.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevContractBuilder : NopEntityBuilder<elev_contract>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        // The column names are string literals, not nameof, so renaming an entity property leaves
        // them unchanged. Each one must keep matching its property for the mapping to line up.
        table.WithColumn("QuoteId").AsInt32().ForeignKey<elev_quote>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("CustomerId").AsInt32().ForeignKey<Customer>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("CorporateId").AsInt32().ForeignKey<elev_corporation>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("GalmeRenOpeningId").AsInt32().ForeignKey<galmeren_opening>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("GalmeRenIntroDuctionId").AsInt32().ForeignKey<galmeren_introduction>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("GalmeRenContractValueId").AsInt32().ForeignKey<galmeren_contract_value>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("GalmeRenPurposeOfContractId").AsInt32().ForeignKey<galmeren_purposeofcontract>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("GalmeRenGeneralConditionId").AsInt32().ForeignKey<galmeren_generalcondition>(onDelete: System.Data.Rule.Cascade)
        .WithColumn("GalmeRenContractCopyId").AsInt32().ForeignKey<galmeren_contract_copy>(onDelete: System.Data.Rule.Cascade);
    }
}
