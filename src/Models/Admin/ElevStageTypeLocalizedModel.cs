/*
 * Holds one language's translated Name and FullDescription for a stage type; LanguageId picks
 * which language the two strings belong to.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a elev_stage type localized model
/// </summary>
public record ElevStageTypeLocalizedModel : ILocalizedLocaleModel
{
    #region Properties
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    /// <summary>
    /// Uses the generic Description resource label.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }

    #endregion
}
