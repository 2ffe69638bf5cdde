/*
 * Adds no column settings for elev_operation_device, so the table comes from the default mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevOperationDeviceBuilder : NopEntityBuilder<elev_operation_device>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
	}
}
