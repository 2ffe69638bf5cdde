/*
 * Holds one language's translated Name and PaymentCondition for a maintenance contract value
 * detail, in the per-language shape nopCommerce localized admin forms bind to.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a maintenance contract value detail locale model
/// </summary>
public record ElevMaintenanceContractValueDetailLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Identifies the language that the Name and PaymentCondition values in this instance are
    /// written in.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.PaymentCondition")]
    public string PaymentCondition { get; set; }

    #endregion
}
