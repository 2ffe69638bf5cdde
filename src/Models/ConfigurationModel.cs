/*
 * Holds the plugin's settings form values: a support-request link toggle with a per-store override
 * flag, and, for quotes, install contracts and maintenance contracts, an automatic-numbering
 * switch paired with a start number. Each field takes its display label from a localized resource
 * key.
 */
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models;

/// <summary>
/// Represents a configuration model
/// </summary>
public record ConfigurationModel : BaseNopModel
{
    #region Properties

    /// <summary>
    /// Identifies the store scope the form is edited under, which is what the _OverrideForStore
    /// flag below is relative to.
    /// </summary>
    public int ActiveStoreScopeConfiguration { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.ShowCreateSupportRequestLink")]
    public bool ShowCreateSupportRequestLink { get; set; }
    /// <summary>
    /// Only the support-request link has a per-store override flag; none of the numbering fields
    /// do.
    /// </summary>
    public bool ShowCreateSupportRequestLink_OverrideForStore { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.QuoteAutomaticNumbering")]
    public bool QuoteAutomaticNumbering { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.QuoteStartNumber")]
    public string QuoteStartNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.InstallContractAutomaticNumbering")]
    public bool InstallContractAutomaticNumbering { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.InstallContractStartNumber")]
    public string InstallContractStartNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.MaintenanceContractAutomaticNumbering")]
    public bool MaintenanceContractAutomaticNumbering { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Configuration.Fields.MaintenanceContractStartNumber")]
    public string MaintenanceContractStartNumber { get; set; }
    #endregion
}
