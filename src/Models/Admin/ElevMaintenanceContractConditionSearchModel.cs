/*
 * Search filter restricting condition lists to one maintenance contract, with paging coming from
 * BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceContractConditionSearchModel : BaseSearchModel
    {
        #region Properties

        public int ElevMaintenanceContractId { get; set; }

        #endregion
    }
}
