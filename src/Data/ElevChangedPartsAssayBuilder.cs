/*
 * Maps the elev_changed_parts_assay table and links each row to a status report and to a
 * corporation, both with cascade delete.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevChangedPartsAssayBuilder : NopEntityBuilder<elev_changed_parts_assay>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // The unique constraint allows at most one assay per status report, so a second insert
            // with the same report id fails.
            table.WithColumn(nameof(elev_changed_parts_assay.ElevStatusReportId)).AsInt32().Unique("UK_ElevChangedPartsAssay_ElevStatusReportId")
                .ForeignKey<elev_status_report>(onDelete: Rule.Cascade)
                .WithColumn(nameof(elev_changed_parts_assay.CorporateId)).AsInt32()
                .ForeignKey<elev_corporation>(onDelete: Rule.Cascade);
        }
    }
}
