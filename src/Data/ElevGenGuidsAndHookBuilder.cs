/*
 * Registers the guids and hook table with no explicit columns, leaving its shape to the default
 * entity mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenGuidsAndHookBuilder : NopEntityBuilder<elev_gen_guids_and_hook>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        
    }
}
