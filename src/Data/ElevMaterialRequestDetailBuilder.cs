/*
 * Sets up the elev_material_request_detail table as product lines under a material request.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Catalog;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevMaterialRequestDetailBuilder : NopEntityBuilder<elev_material_request_detail>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{
		// Both keys are required and cascade: deleting either the product or the parent request
		// removes the line.
		_ = table.WithColumn(nameof(elev_material_request_detail.ProductId)).AsInt32().ForeignKey<Product>(onDelete: Rule.Cascade)
		.WithColumn(nameof(elev_material_request_detail.ElevMaterialRequestId)).AsInt32().ForeignKey<elev_material_request>(onDelete: Rule.Cascade);

	}
}
