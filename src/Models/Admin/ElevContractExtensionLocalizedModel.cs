/*
 * Carries one language's translations of an elev contract extension's texts for the admin form,
 * with LanguageId picking the language; each label comes from a locale resource key.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    /// <summary>
    /// Labelled with the key ending in Name, the same key the main model's Title uses, so both show
    /// one caption.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Greeting")]
    public string Greeting { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Opening")]
    public string Opening { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Footer")]
    public string Footer { get; set; }

    #endregion
}
