using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a changed parts assay note detail model
/// </summary>
public record ElevChangedPartsAssayNoteDetailModel : BaseNopEntityModel, ILocalizedModel<ElevChangedPartsAssayNoteDetailLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Every new instance starts with an empty, non-null Locales list, so code that reads or adds
    /// per-language entries needs no null check.
    /// </summary>
    public ElevChangedPartsAssayNoteDetailModel()
    {
        // Empty means there is no per-language text yet. Entries are expected one per language,
        // each keyed by LanguageId, before the localized editor is shown.
        Locales = new List<ElevChangedPartsAssayNoteDetailLocalizedModel>();
    }

    #endregion

    /// <summary>
    /// Gets or sets the assay note for the changed parts
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.AssayNote.Name")]
    public string Note { get; set; }

    /// <summary>
    /// Gets or sets the display order
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
    public int DisplayOrder { get; set; }

    /// <summary>
    /// Gets or sets the changed parts assay note identifier
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_changed_parts_assay_note")]
    public int ElevChangedPartsAssayNoteId { get; set; }

    /// <summary>
    /// Gets or sets the list of localized properties
    /// </summary>
    public IList<ElevChangedPartsAssayNoteDetailLocalizedModel> Locales { get; set; }
}

#region Nested classes

/// <summary>
/// Represents a changed parts assay note detail localized model
/// </summary>
public record ElevChangedPartsAssayNoteDetailLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Gets or sets the language identifier
    /// </summary>
    public int LanguageId { get; set; }

    /// <summary>
    /// Gets or sets the assay note for the changed parts
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_changed_parts_assay_note")]
    public string Note { get; set; }
}
#endregion
