/*
 * Declares asynchronous operations for galmeren_generalcondition records and for their detail
 * records, so one dependency covers both. Single reads go by integer identifier, and the list read
 * is paged with optional search text.
 */
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenGeneralConditionService
    {
        Task DeleteGalmeRenGeneralConditionAsync(galmeren_generalcondition galmeRenGeneralCondition);

        /// <summary>
        /// These detail members repeat signatures from IGalmeRenGeneralConditionDetailService; that
        /// interface's bulk delete and list reads do not appear here.
        /// </summary>
        Task DeleteGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail);

        /// <summary>
        /// pageIndex defaults to 0 and pageSize to int.MaxValue, so a call with no arguments asks
        /// for one page that can hold every row.
        /// </summary>
        Task<IPagedList<galmeren_generalcondition>> GetAllGalmeRenGeneralConditionsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_generalcondition> GetGalmeRenGeneralConditionByIdAsync(int galmeRenGeneralConditionId);

        Task<galmeren_general_condition_detail> GetGalmeRenGeneralConditionDetailByIdAsync(int galmeRenGeneralConditionDetailId);

        Task InsertGalmeRenGeneralConditionAsync(galmeren_generalcondition galmeRenGeneralCondition);

        Task InsertGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail);

        Task UpdateGalmeRenGeneralConditionAsync(galmeren_generalcondition galmeRenGeneralCondition);

        Task UpdateGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail);
    }
}
