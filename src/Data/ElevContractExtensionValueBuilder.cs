/*
 * Maps extension value rows, each linked by cascading foreign keys to one contract extension and
 * one corporation. Several value rows can share one extension because that column has no unique
 * constraint.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevContractExtensionValueBuilder : NopEntityBuilder<elev_contractextension_value> 
{
    #region Methods

    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table
            .WithColumn(nameof(elev_contractextension_value.ContractExtensionId)).AsInt32().ForeignKey<elev_contract_extension>(onDelete: System.Data.Rule.Cascade)
            .WithColumn(nameof(elev_contractextension_value.CorporateId)).AsInt32().ForeignKey<elev_corporation>(onDelete: System.Data.Rule.Cascade);
    }

    #endregion
}
