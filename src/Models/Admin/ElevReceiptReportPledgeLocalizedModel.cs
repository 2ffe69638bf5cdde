/*
 * Holds one language's translation of a receipt report pledge text, for nopCommerce's per-language
 * editing in the admin area.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an ElevReceiptReportPledgeLocalized model
/// </summary>
public record ElevReceiptReportPledgeLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Names the language that this Pledge text belongs to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutesPledge")]
    public string Pledge { get; set; }

    #endregion
}
