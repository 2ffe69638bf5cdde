/*
 * Sets up the elev_receipt_report table, which ties a report to a contract, an optional elevator
 * and three customer rows.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevReceiptReportBuilder : NopEntityBuilder<elev_receipt_report>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// Every key cascades, so deleting the contract, the elevator or any of the three customers
		// deletes the report. Only ElevGenElevatorId is Nullable; the contract and all three
		// customer columns must be filled.
		_ = table.WithColumn(nameof(elev_receipt_report.ContractId)).AsInt32().ForeignKey<elev_contract>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_receipt_report.ElevGenElevatorId)).AsInt32().ForeignKey<elev_gen_elevator>(onDelete: Rule.Cascade).Nullable()
			.WithColumn(nameof(elev_receipt_report.CustomerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_receipt_report.CustomerRepresentativeId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_receipt_report.EnterpriseRepresentativeId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade);
	}
}
