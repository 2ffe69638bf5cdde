/*
 * One language's translation of a resume reason's Name and description, tied to that language by
 * LanguageId, for nopCommerce's per-language admin editing.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an ElevResumeReasonLocalized model
/// </summary>
public record ElevResumeReasonLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Selects the language these translations are stored for.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDesription { get; set; }

    #endregion
}
