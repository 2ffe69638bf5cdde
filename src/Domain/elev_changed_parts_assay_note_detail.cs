/*
 * One line of a changed-parts assay note, linked through ElevChangedPartsAssayNoteId. A null
 * DisplayOrder leaves its position unset.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_changed_parts_assay_note_detail : BaseEntity, ILocalizedEntity
{
    public string Note { get; set; }

    public int? DisplayOrder { get; set; }

    public int ElevChangedPartsAssayNoteId { get; set; }
}
