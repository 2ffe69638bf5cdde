/*
 * Links each installment row to its parent extension value with a cascading foreign key. Deleting
 * that value, or the extension or contract above it, deletes its installments.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevContractExtensionValueInstallmentsBuilder : NopEntityBuilder<elev_contractextension_value_installments>
{
    #region Methods

    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn(nameof(elev_contractextension_value_installments.ElevContractExtensionValueId)).AsInt32().ForeignKey<elev_contractextension_value>(onDelete: System.Data.Rule.Cascade);
    }

    #endregion
}
