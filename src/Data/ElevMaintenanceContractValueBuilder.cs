/*
 * Adds no column settings for elev_maintenance_contract_value, so the table keeps the default
 * mapping; contracts and detail rows reference it by key.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevMaintenanceContractValueBuilder : NopEntityBuilder<elev_maintenance_contract_value>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
	}
}
