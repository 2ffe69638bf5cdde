/*
 * Maps dismissal notices, each keyed to a corporation and to the requesting customer. Both keys
 * cascade, so deleting either parent deletes the notice and, through the detail table's key, its
 * detail rows.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevDismissalNoticeBuilder : NopEntityBuilder<elev_dismissal_notice>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("CorporationId")
            .AsInt32()
            .ForeignKey<elev_corporation>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("NoticeRequesterId")
            .AsInt32()
            .ForeignKey<Customer>(onDelete: System.Data.Rule.Cascade);
    }
}
