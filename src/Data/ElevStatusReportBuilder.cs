/*
 * Builds the elev_status_report table with a cascading key to elev_corporation and three keys into
 * the Customer table, for the customer, the technician and the maintenance manager.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Data.Extensions;
using Nop.Core.Domain.Customers;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public  class ElevStatusReportBuilder : NopEntityBuilder<elev_status_report>
    {
        /// <summary>
        /// Deleting the corporation or any of the three referenced customers deletes the report,
        /// and through the changed-item builder its changed-item rows go with it.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
            .WithColumn(nameof(elev_status_report.CorporateId)).AsInt32()
            .ForeignKey<elev_corporation>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_status_report.CustomerId)).AsInt32()
            .ForeignKey<Customer>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_status_report.TechnicianId)).AsInt32()
            .ForeignKey<Customer>(onDelete: Rule.Cascade)
            .WithColumn(nameof(elev_status_report.MaintenanceManagerId)).AsInt32()
            .ForeignKey<Customer>(onDelete: Rule.Cascade);
    }
}
