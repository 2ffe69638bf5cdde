/*
 * Table mapping for elev_build_type with no column rules, so its columns come from the default
 * property mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevBuildTypeBuilder : NopEntityBuilder<elev_build_type>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
           
        }


    }
}
