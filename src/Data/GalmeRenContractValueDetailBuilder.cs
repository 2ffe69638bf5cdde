/*
 * Maps galmeren_contract_value_detail, whose rows point at a contract value, a stage and a stage
 * detail, each through its own cascading foreign key.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class GalmeRenContractValueDetailBuilder : NopEntityBuilder<galmeren_contract_value_detail>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // Deleting any one of the three parents removes the row, so a detail never outlives
            // its contract value, its stage or its stage detail.
            table.WithColumn(nameof(galmeren_contract_value_detail.GalmeRenContractValueId)).AsInt32()
                .ForeignKey<galmeren_contract_value>(onDelete: Rule.Cascade).WithColumn(nameof(galmeren_contract_value_detail.ElevStageId)).AsInt32()
                .ForeignKey<elev_stage>(onDelete: Rule.Cascade).WithColumn(nameof(galmeren_contract_value_detail.ElevStageDetailId)).AsInt32()
                .ForeignKey<elev_stage_detail>(onDelete: Rule.Cascade);
                
        }
    }
}
