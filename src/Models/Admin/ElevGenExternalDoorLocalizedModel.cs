/*
 * Holds one language's translated Name, Description and BuildOf text for an external door, so the
 * admin editor can keep a separate set of values per language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevGenExternalDoorLocalizedModel : ILocalizedLocaleModel
{
    #region Properties
    /// <summary>
    /// Ties this set of strings to the language it translates.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_door.BuildOf")]
    public string BuildOf { get; set; }
    #endregion
}
