/*
 * Maps elev_changed_parts_assay_note_detail rows as children of a note.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevChangedPartsAssayNoteDetailBuilder : NopEntityBuilder<elev_changed_parts_assay_note_detail>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // The key cascades, so deleting a note, or an assay (which deletes its notes), removes
            // these rows as well.
            table.WithColumn(nameof(elev_changed_parts_assay_note_detail.ElevChangedPartsAssayNoteId)).AsInt32()
                .ForeignKey<elev_changed_parts_assay_note>(onDelete: Rule.Cascade);
        }
    }
}
