/*
 * Maps the detail lines of a dismissal notice, each pairing one notice with one catalog Product,
 * so a notice can hold many lines. Both keys cascade, so a line is deleted when its notice or its
 * product is deleted.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevDismissalNoticeDetailBuilder : NopEntityBuilder<elev_dismissal_notice_detail>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("ElevDismissalNoticeId")
            .AsInt32()
            .ForeignKey<elev_dismissal_notice>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade);
    }
}
