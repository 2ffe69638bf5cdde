/*
 * Sets up the elev_maintenance_contract_condition table, whose rows belong to one maintenance
 * contract.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Stores;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevMaintenanceContractConditionBuilder : NopEntityBuilder<elev_maintenance_contract_condition>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// Required key with cascade delete: deleting a contract, directly or through one of its
		// own cascades, removes its conditions.
		_ = table.WithColumn(nameof(elev_maintenance_contract_condition.ElevMaintenanceContractId)).AsInt32().ForeignKey<elev_maintenance_contract>(onDelete: Rule.Cascade);
	}
}
