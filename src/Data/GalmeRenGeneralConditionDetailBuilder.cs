/*
 * Maps galmeren_general_condition_detail rows as children of galmeren_generalcondition.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class GalmeRenGeneralConditionDetailBuilder : NopEntityBuilder<galmeren_general_condition_detail>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // GalmeRenGeneralConditionId is an integer key, and cascade delete drops the details
            // when their general condition is deleted.
            table.WithColumn(nameof(galmeren_general_condition_detail.GalmeRenGeneralConditionId)).AsInt32()
                .ForeignKey<galmeren_generalcondition>(onDelete: Rule.Cascade);
           
        }
    }
}
