/*
 * Sets up the elev_maintenance_card table, which links each card to two customer rows: a
 * maintenance manager and the customer in TechnianId.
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
public class ElevMaintenanceCardBuilder : NopEntityBuilder<elev_maintenance_card>
{
	#region Methods

	/// <summary>
	/// Apply entity configuration
	/// </summary>
	/// <param name="table">Create table expression builder</param>
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// Both columns are required int keys into Customer and both cascade. Deleting either
		// customer deletes the card, and its visit rows then go through their own cascade.
		_ = table.WithColumn(nameof(elev_maintenance_card.MaintenanceManagerId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade)
			.WithColumn(nameof(elev_maintenance_card.TechnianId)).AsInt32().ForeignKey<Customer>(onDelete: Rule.Cascade);
	}

	#endregion
}
