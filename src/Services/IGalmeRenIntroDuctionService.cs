/*
 * Declares asynchronous insert, update, delete, read-by-identifier and paged search operations for
 * galmeren_introduction records.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenIntroDuctionService
    {
        Task DeleteGalmeRenIntroDuctionAsync(galmeren_introduction galmeRenIntroDuction);

        /// <summary>
        /// Search text defaults to null and pageSize to int.MaxValue, so a call with no arguments
        /// requests a single page sized to hold every row.
        /// </summary>
        Task<IPagedList<galmeren_introduction>> GetAllGalmeRenIntroDuctionsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_introduction> GetGalmeRenIntroDuctionByIdAsync(int galmeRenIntroDuctionId);

        Task InsertGalmeRenIntroDuctionAsync(galmeren_introduction galmeRenIntroDuction);

        Task UpdateGalmeRenIntroDuctionAsync(galmeren_introduction galmeRenIntroDuction);
    }
}
