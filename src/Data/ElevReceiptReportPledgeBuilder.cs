/*
 * Adds no column settings for elev_receipt_report_pledge, so the table is created from the default
 * entity mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Stores;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevReceiptReportPledgeBuilder : NopEntityBuilder<elev_receipt_report_pledge>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
	}
}
