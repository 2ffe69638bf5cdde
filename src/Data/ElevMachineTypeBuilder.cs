/*
 * Sets up the elev_machine_type table so that each row is tied to one catalog product.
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

namespace Nop.Plugin.FenriNia.Ixtetia.Data;
public class ElevMachineTypeBuilder : NopEntityBuilder<elev_machine_type>
{
	#region Methods

	/// <summary>
	/// Apply entity configuration
	/// </summary>
	/// <param name="table">Create table expression builder</param>
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// ProductId is a required int foreign key to Product with cascade delete, so deleting a
		// product also deletes its machine type rows.
		_ = table.WithColumn(nameof(elev_machine_type.ProductId)).AsInt32().ForeignKey<Product>(onDelete: Rule.Cascade).OnDelete(Rule.Cascade);
	}

	#endregion
}
