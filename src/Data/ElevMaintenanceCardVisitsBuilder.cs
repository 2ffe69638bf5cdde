/*
 * Sets up the elev_maintenance_card_visits table, where each visit row sits under one maintenance
 * card.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Data.Extensions;
using Nop.Core.Domain.Catalog;
using System.Data;

using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq.Expressions;
using Nop.Core.Domain.Discounts;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;
public class ElevMaintenanceCardVisitsBuilder : NopEntityBuilder<elev_maintenance_card_visits>
{
	#region Methods

	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// This required key cascades, so removing a card removes every visit row that references
		// it.
		_ = table.WithColumn(nameof(elev_maintenance_card_visits.ElevMaintenanceCardId)).AsInt32().ForeignKey<elev_maintenance_card>(onDelete: Rule.Cascade);
	}

	#endregion
}
