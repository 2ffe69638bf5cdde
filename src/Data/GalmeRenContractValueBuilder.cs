/*
 * Maps galmeren_contract_value and ties each contract value to a corporation through CorporateId.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class GalmeRenContractValueBuilder : NopEntityBuilder<galmeren_contract_value>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // Cascade delete means a corporation's removal takes its contract values, and through
            // them their detail rows.
            table.WithColumn(nameof(galmeren_contract_value.CorporateId)).AsInt32()
                .ForeignKey<elev_corporation>(onDelete: Rule.Cascade);
        }
    }
}
