/*
 * Registers elev_stage_type for table creation with no overrides, so its columns follow the base
 * builder's default property mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevStageTypeBuilder : NopEntityBuilder<elev_stage_type>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            
        }
    }
}
