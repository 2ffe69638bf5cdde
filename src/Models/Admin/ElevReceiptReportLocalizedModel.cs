/*
 * Holds one language's version of a receipt report's texts: title, pledge title, header and
 * footer. LanguageId ties the entry to its language, and each text gets its form label from the
 * resource key on it.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevReceiptReportLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.PledgeTitle")]
    public string PledgeTitle { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Header")]
    public string Header { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Footer")]
    public string Footer { get; set; }
}
