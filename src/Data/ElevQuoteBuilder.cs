using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

/// <summary>
/// Mapping builder for elev_quote, which ties a customer and corporation to one row of each
/// galmeren_* table.
/// </summary>
public class ElevQuoteBuilder : NopEntityBuilder<elev_quote>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// All eight links are required and cascade, so deleting any one referenced row deletes the
		// quote. Sharing an galmeren_* row across quotes means deleting it removes all of those
		// quotes.
		_ = table.WithColumn(nameof(elev_quote.CustomerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.CorporationId)).AsInt32().ForeignKey<elev_corporation>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.GalmeRenSupplyId)).AsInt32().ForeignKey<galmeren_supply>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.GalmeRenInstallId)).AsInt32().ForeignKey<galmeren_install>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.GalmeRenContractValueId)).AsInt32().ForeignKey<galmeren_contract_value>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.GalmeRenWarrentyId)).AsInt32().ForeignKey<galmeren_warrenty>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.GalmeRenMaintenanceId)).AsInt32().ForeignKey<galmeren_maintenance>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_quote.GalmeRenPreparationWorkId)).AsInt32().ForeignKey<galmeren_preparationwork>(onDelete: Rule.Cascade);
	}
}
