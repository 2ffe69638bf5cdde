/*
 * Table mapping for elev_additional_work that adds no column rules, so every column follows the
 * default property mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevAdditionalWorkBuilder : NopEntityBuilder<elev_additional_work>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            
        }

    }
}
