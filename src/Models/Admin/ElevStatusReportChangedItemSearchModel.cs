/*
 * Grid search model: BaseSearchModel paging settings plus the ElevStatusReport id whose changed
 * items are requested.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
public record ElevStatusReportChangedItemSearchModel : BaseSearchModel
{
    #region Properties
    public int ElevStatusReportId { get; set; }
    #endregion
}
