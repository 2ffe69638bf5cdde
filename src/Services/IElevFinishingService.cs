/*
 * Declares asynchronous create, read, update and delete operations for elev_finishing records,
 * plus one paged text search.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevFinishingService
    {
        Task DeleteElevFinishingAsync(elev_finishing elevFinishing);

        /// <summary>
        /// searchText defaults to null and pageSize to int.MaxValue, so one page can hold every
        /// row.
        /// </summary>
        Task<IPagedList<elev_finishing>> GetAllElevFinishingsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_finishing> GetElevFinishingByIdAsync(int elevFinishingId);

        Task InsertElevFinishingAsync(elev_finishing elevFinishing);

        Task UpdateElevFinishingAsync(elev_finishing elevFinishing);
    }
}
