/*
 * Builds the support_request table, linking each request to a Customer and to a Store.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class SupportRequestBuilder : NopEntityBuilder<support_request>
    {
        /// <summary>
        /// Both keys cascade, so deleting the customer or the store deletes every support request
        /// tied to it.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
        .WithColumn(nameof(support_request.CustomerId)).AsInt32()
        .ForeignKey<Customer>(onDelete: Rule.Cascade)
        .WithColumn(nameof(support_request.StoreId)).AsInt32()
        .ForeignKey<Store>(onDelete: Rule.Cascade);
    }
}
