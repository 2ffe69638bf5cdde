/*
 * Maps the contract extension table. Its ContractId column has a named unique constraint and
 * cascades from the contract, so a contract has at most one extension and loses it when the
 * contract is deleted.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevContractExtensionBuilder : NopEntityBuilder<elev_contract_extension>
{
    #region Methods

    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn(nameof(elev_contract_extension.ContractId)).AsInt32().Unique("ElevContractExtension_ContractId_Unique").ForeignKey<elev_contract>(onDelete: System.Data.Rule.Cascade);
    }

    #endregion
}
