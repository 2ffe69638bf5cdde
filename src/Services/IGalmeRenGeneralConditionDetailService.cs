/*
 * Declares asynchronous create, read, update and delete operations for
 * galmeren_general_condition_detail records, plus two list reads: one returning every detail and
 * one returning those matched to a single galmeren general condition identifier.
 */
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenGeneralConditionDetailService
    {
        Task DeleteGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail);

        /// <summary>
        /// Takes a plain integer instead of an entity, unlike the single-record delete above, so a
        /// caller needs only an identifier.
        /// </summary>
        Task DeleteGalmeRenGeneralConditionDetailsAsync(int galmeRenGeneralCondition);

        Task<galmeren_general_condition_detail> GetGalmeRenGeneralConditionDetailByIdAsync(int galmeRenGeneralConditionDetailId);

        /// <summary>
        /// Returns a plain IList and takes no paging or filter arguments.
        /// </summary>
        Task<IList<galmeren_general_condition_detail>> GetGalmeRenGeneralConditionDetailsAsync();

        Task<IList<galmeren_general_condition_detail>> GetGalmeRenGeneralConditionDetailsByGalmeRenGeneralConditionIdAsync(int galmeRenGeneralConditionId);

        Task InsertGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail);

        Task UpdateGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail);
    }
}
