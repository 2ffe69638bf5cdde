/*
 * Adds no column settings for elev_manufacture_of, so the table is created from the default entity
 * mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;



public class ElevManufactureOfBuilder : NopEntityBuilder<elev_manufacture_of>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
	}
}
