/*
 * Registers the finishing table without explicit columns, so only the default property-based
 * mapping shapes it.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevFinishingBuilder : NopEntityBuilder<elev_finishing>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
       
    }
}
