using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a elev_stage type product search model
/// </summary>
public record ElevStageTypeProductSearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// The ElevStageTypeModel constructor does not set this, so it stays 0 until assigned.
    /// </summary>
    public int ElevStageTypeId { get; set; }

    #endregion
}
