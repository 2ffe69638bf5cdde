/*
 * Declares asynchronous operations for galmeren_preparationwork records and for their detail
 * records, so one dependency covers both. Single reads go by integer identifier, and the list read
 * is paged with optional search text.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenPreparationWorkService
    {
        Task DeleteGalmeRenPreparationWorkAsync(galmeren_preparationwork galmeRenPreparationWork);

        /// <summary>
        /// These detail members repeat signatures from IGalmeRenPreparationWorkDetailService; that
        /// interface's bulk delete and list reads do not appear here.
        /// </summary>
        Task DeleteGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail);

        /// <summary>
        /// pageIndex defaults to 0 and pageSize to int.MaxValue, so a call with no arguments asks
        /// for one page that can hold every row.
        /// </summary>
        Task<IPagedList<galmeren_preparationwork>> GetAllGalmeRenPreparationWorksAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_preparationwork> GetGalmeRenPreparationWorkByIdAsync(int galmeRenPreparationWorkId);

        Task<galmeren_preparationwork_detail> GetGalmeRenPreparationWorkDetailByIdAsync(int galmeRenPreparationWorkDetailId);

        Task InsertGalmeRenPreparationWorkAsync(galmeren_preparationwork galmeRenPreparationWork);

        Task InsertGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail);

        Task UpdateGalmeRenPreparationWorkAsync(galmeren_preparationwork galmeRenPreparationWork);

        Task UpdateGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail);
    }
}
