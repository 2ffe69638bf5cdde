/*
 * Holds the translated texts of a contract extension value for a single language, for editing on
 * an admin form.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionValueLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Names the language that Name, Description and WrittenPrice are written in.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTaxWritten")]
    public string WrittenPrice { get; set; }
}
