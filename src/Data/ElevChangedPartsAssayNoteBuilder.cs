/*
 * Maps the elev_changed_parts_assay_note table with a foreign key to its parent assay.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevChangedPartsAssayNoteBuilder : NopEntityBuilder<elev_changed_parts_assay_note>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // Cascade delete removes the notes along with their assay, and the note-detail key
            // then removes the notes' details too.
            table.WithColumn(nameof(elev_changed_parts_assay_note.ElevChangedPartsAssayId)).AsInt32()
                .ForeignKey<elev_changed_parts_assay>(onDelete: Rule.Cascade);
        }
    }
}
