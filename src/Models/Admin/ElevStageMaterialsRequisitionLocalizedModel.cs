/*
 * Holds one language's translation of a requisition Title, keyed by LanguageId, as a locale entry
 * for nopCommerce localization.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageMaterialsRequisitionLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
    public string Title { get; set; }
}
