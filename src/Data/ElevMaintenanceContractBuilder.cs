/*
 * Sets up the elev_maintenance_contract table, which links each contract to two customers, an
 * elevator type, a contract value row and a corporation.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevMaintenanceContractBuilder : NopEntityBuilder<elev_maintenance_contract>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// All five keys are required ints with cascade delete. Removing any referenced customer,
		// elev_type, elev_maintenance_contract_value or elev_corporation row deletes the contract,
		// and its condition rows then cascade away too.
		_ = table.WithColumn(nameof(elev_maintenance_contract.CustomerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_maintenance_contract.MaintenanceManagerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_maintenance_contract.ElevTypeId)).AsInt32().ForeignKey<elev_type>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_maintenance_contract.ElevMaintenanceContractValueId)).AsInt32().ForeignKey<elev_maintenance_contract_value>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_maintenance_contract.CorporateId)).AsInt32().ForeignKey<elev_corporation>(onDelete: Rule.Cascade);
	}
}
