/*
 * Declares asynchronous storage operations for galmeren_supply records, with a paged search
 * filtered by creation range and a finished flag, plus an unpaged read named for unfinished
 * supplies.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenSupplyService
    {
        Task DeleteGalmeRenSupplyAsync(Domain.galmeren_supply galmeRenSupply);

        Task<IPagedList<Domain.galmeren_supply>> GetAllGalmeRenSupplysAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null, bool? supplyFinished = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<Domain.galmeren_supply> GetGalmeRenSupplyByIdAsync(int galmeRenSupplyId);

        /// <summary>
        /// Unlike the paged search, this returns a plain IList and takes no filters or paging.
        /// </summary>
        Task<IList<galmeren_supply>> GetGalmeRenSupplysNotFinishedAsync();

        Task InsertGalmeRenSupplyAsync(Domain.galmeren_supply galmeRenSupply);

        Task UpdateGalmeRenSupplyAsync(Domain.galmeren_supply galmeRenSupply);
    }
}
