/*
 * Declares asynchronous insert, update, delete, read-by-identifier and paged search operations for
 * galmeren_opening records.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenOpeningService
    {
        Task DeleteGalmeRenOpeningAsync(galmeren_opening galmeRenOpening);

        /// <summary>
        /// With every argument left at its default, the call requests page 0 with a page size of
        /// int.MaxValue.
        /// </summary>
        Task<IPagedList<galmeren_opening>> GetAllGalmeRenOpeningsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_opening> GetGalmeRenOpeningByIdAsync(int galmeRenOpeningId);

        Task InsertGalmeRenOpeningAsync(galmeren_opening galmeRenOpening);

        Task UpdateGalmeRenOpeningAsync(galmeren_opening galmeRenOpening);
    }
}
