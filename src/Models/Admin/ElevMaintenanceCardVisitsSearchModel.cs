/*
 * Search filter limiting visit lists to one maintenance card, with paging coming from
 * BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceCardVisitsSearchModel : BaseSearchModel
    {
        #region Properties

        public int ElevMaintenanceCardId { get; set; }

        #endregion
    }
}
