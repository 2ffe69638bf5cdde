using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a changed parts assay note detail search model
/// </summary>
public record ElevChangedPartsAssayNoteDetailSearchModel : BaseSearchModel
{
    /// <summary>
    /// Gets or sets the changed parts assay note identifier
    /// </summary>
    public int ElevChangedPartsAssayNoteId { get; set; }
}
