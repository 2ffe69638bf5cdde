/*
 * Sets up the elev_stage table: each stage belongs to a contract, names three manager customers,
 * may point at an elevator, and carries two status flags with defaults.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevStageBuilder : NopEntityBuilder<elev_stage>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// All keys cascade, and only ElevGenElevatorId is Nullable. IsWorking defaults to 1 and
		// IsFinished to 0, so a row inserted without either flag starts as working and not
		// finished.
		_ = table.WithColumn(nameof(elev_stage.ContractId)).AsInt32().ForeignKey<elev_contract>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage.TechnicalDepManagerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage.FinantialDepManagerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage.BranchManagerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_stage.ElevGenElevatorId)).AsInt32().ForeignKey<elev_gen_elevator>(onDelete: Rule.Cascade).Nullable()
			.WithColumn(nameof(elev_stage.IsWorking)).AsBoolean().WithDefaultValue(1)
			.WithColumn(nameof(elev_stage.IsFinished)).AsBoolean().WithDefaultValue(0);
	}
}
