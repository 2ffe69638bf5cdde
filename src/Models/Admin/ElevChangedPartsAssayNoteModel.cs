using Microsoft.AspNetCore.Mvc.Rendering;

using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a changed parts assay note model
/// </summary>
public record ElevChangedPartsAssayNoteModel : BaseNopEntityModel, ILocalizedModel<ElevChangedPartsAssayNoteLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// The constructor makes every collection and the nested search model non-null, so a view or
    /// binder can enumerate or read them on a fresh instance.
    /// </summary>
    public ElevChangedPartsAssayNoteModel()
    {
        // Starts empty, so the assay drop-down shows no choices until items are added.
        // ElevChangedPartsAssayId stays 0 until one is picked.
        AvailableElevChangedPartsAssays = new List<SelectListItem>();
        // Starts empty until one entry per language is added, matched by LanguageId.
        Locales = new List<ElevChangedPartsAssayNoteLocalizedModel>();
        // The nested search model's ElevChangedPartsAssayNoteId starts at 0 until it is given this
        // note's Id.
        ElevChangedPartsAssayNoteDetailSearchModel = new ElevChangedPartsAssayNoteDetailSearchModel();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the assay note for the changed parts
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
    public string Note { get; set; }

    /// <summary>
    /// Gets or sets the changed parts assay identifier
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.AssayNote.ElevChangedPartsAssayNoteId")]
    public int ElevChangedPartsAssayId { get; set; }

    /// <summary>
    /// Gets or sets the list of available changed parts assays
    /// </summary>
    public IList<SelectListItem> AvailableElevChangedPartsAssays { get; set; }

    /// <summary>
    /// Gets or sets the list of localized properties
    /// </summary>
    public IList<ElevChangedPartsAssayNoteLocalizedModel> Locales { get; set; }

    /// <summary>
    /// Gets or sets the nested search model
    /// </summary>
    public ElevChangedPartsAssayNoteDetailSearchModel ElevChangedPartsAssayNoteDetailSearchModel { get; set; }

    #endregion
}

#region Nested classes

/// <summary>
/// Represents a changed parts assay note localized model
/// </summary>
public record ElevChangedPartsAssayNoteLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Gets or sets the language identifier
    /// </summary>
    public int LanguageId { get; set; }

    /// <summary>
    /// Gets or sets the assay note for the changed parts
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
    public string Note { get; set; }
}

#endregion
