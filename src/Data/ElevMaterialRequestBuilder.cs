/*
 * Sets up the elev_material_request table, which links a request to a contract, a requesting
 * customer, a stage detail row and, optionally, a generated elevator.
 */
using System;
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevMaterialRequestBuilder : NopEntityBuilder<elev_material_request>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// The first three keys are required and cascade. ElevGenElevatorId is marked Nullable, so
		// a request can exist without an elevator, but if one is set, deleting that elevator still
		// deletes the request. StageId points at elev_stage_detail, so deleting a stage deletes
		// its detail rows, then these requests, then their detail rows.
		_ = table.WithColumn(nameof(elev_material_request.ContractId)).AsInt32().ForeignKey<elev_contract>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_material_request.RequesterId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_material_request.StageId)).AsInt32().ForeignKey<elev_stage_detail>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_material_request.ElevGenElevatorId)).AsInt32().ForeignKey<elev_gen_elevator>(onDelete: Rule.Cascade).Nullable();

	}
}
