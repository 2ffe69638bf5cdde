/*
 * Holds one language's translated text for an external plate, and is used as the element type of
 * the plate model's Locales list. Each entry pairs a LanguageId with that language's Name,
 * Description, Type, MainStop and OtherStops.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevGenExternalPlate localized model
/// </summary>
public record ElevGenExternalPlateLocalizedModel : ILocalizedLocaleModel
{
    #region Properties
    /// <summary>
    /// Identifies the language these strings belong to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// Type and both stop fields are plain strings, so each language can word them freely.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate.Type")]
    public string Type { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate.MainStop")]
    public string MainStop { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate.OtherStops")]
    public string OtherStops { get; set; }
    #endregion
}
