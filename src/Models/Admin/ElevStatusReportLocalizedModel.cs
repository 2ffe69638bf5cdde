/*
 * Holds one language's translations of a status report's title, problem, malfunction reason and
 * notes, so a report can carry a separate copy of these texts for each language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStatusReportLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Identifies the language these strings belong to; each entry in the parent model's Locales
    /// list is told apart only by this value.
    /// </summary>
    public int LanguageId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.Problem")]
    public string Problem { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.ReasonOfMalfunction")]
    public string ReasonOfMalfunction { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.GeneralNote")]
    public string GeneralNote { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.CustomerNote")]
    public string CustomerNote { get; set; }
    #endregion
}
