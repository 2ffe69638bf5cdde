using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models;

/// <summary>
/// Represents import settings model
/// </summary>
public record ImportSettingsModel : BaseNopEntityModel
{
    #region Properties

    /// <summary>
    /// Names the column whose value matches an imported row to an existing customer.
    /// </summary>
    public string CustomerIdentifierColumn { get; set; }
    public bool OverwriteExistingCustomers { get; set; } // replace if already existing
    public Dictionary<string, string> ColumnMappings { get; set; }
    #endregion
}
