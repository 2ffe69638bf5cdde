/*
 * Sets up the elev_maintenance_contract_value_detail table, whose detail rows belong to one
 * contract value row.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevMaintenanceContractValueDetailBuilder : NopEntityBuilder<elev_maintenance_contract_value_detail>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// Required key with cascade delete, so deleting a contract value row removes all of its
		// detail rows.
		_ = table.WithColumn(nameof(elev_maintenance_contract_value_detail.ElevMaintenanceContractValueId)).AsInt32().ForeignKey<elev_maintenance_contract_value>(onDelete: Rule.Cascade);
	}
}
