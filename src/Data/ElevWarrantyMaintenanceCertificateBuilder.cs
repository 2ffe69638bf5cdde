/*
 * Builds the warranty maintenance certificate table, linking each certificate to a Customer, an
 * elev_type, an elev_corporation and an elev_receipt_report.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Core.Domain.Customers;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevWarrantyMaintenanceCertificateBuilder : NopEntityBuilder<elev_warranty_maintenance_certificate>
    {
        /// <summary>
        /// All four keys cascade, so deleting a shared lookup row such as an elev_type removes
        /// every certificate that refers to it, not only the link.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
            .WithColumn(nameof(elev_warranty_maintenance_certificate.CustomerId)).AsInt32()
            .ForeignKey<Customer>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_warranty_maintenance_certificate.ElevTypeId)).AsInt32()
            .ForeignKey<elev_type>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_warranty_maintenance_certificate.CorporateId)).AsInt32()
            .ForeignKey<elev_corporation>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_warranty_maintenance_certificate.ElevReceiptReportId)).AsInt32()
            .ForeignKey<elev_receipt_report>(onDelete: Rule.Cascade);
    }
}
