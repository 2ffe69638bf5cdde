/*
 * Carries one language's translated Name, Description and Body for a supply record, with each
 * field labelled in admin forms through a localization resource key.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an galmeren supply localized model
/// </summary>
public record GalmeRenSupplyLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Selects the language these texts are for.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    #endregion
}
