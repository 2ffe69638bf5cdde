/*
 * A free-text note attached to one changed-parts assay through ElevChangedPartsAssayId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_changed_parts_assay_note : BaseEntity, ILocalizedEntity
{
    public string Note { get; set; }
    public int ElevChangedPartsAssayId { get; set; }
}
