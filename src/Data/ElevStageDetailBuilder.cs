/*
 * Sets up the elev_stage_detail table, where each detail row sits under one stage and references a
 * technician and three lookup types.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevStageDetailBuilder : NopEntityBuilder<elev_stage_detail>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// All five keys are required and cascade, so deleting a stage, the technician or any
		// referenced stage, stop or door type row deletes the detail. IsWorking here is a 16-bit
		// integer rather than a boolean, and it defaults to 1.
		_ = table.WithColumn(nameof(elev_stage_detail.ElevStageId)).AsInt32().ForeignKey<elev_stage>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage_detail.TechnicianId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage_detail.ElevStageTypeId)).AsInt32().ForeignKey<elev_stage_type>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage_detail.ElevStopTypeId)).AsInt32().ForeignKey<elev_stop_type>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage_detail.ElevDoorTypeId)).AsInt32().ForeignKey<elev_door_type>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage_detail.IsWorking)).AsInt16().WithDefaultValue(1);
	}
}
