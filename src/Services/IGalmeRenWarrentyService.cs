/*
 * Declares asynchronous storage operations for galmeren_warrenty records, with a paged search over
 * creation range, text and two finished flags, plus an unpaged read named for unfinished
 * warranties.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenWarrentyService
    {
        Task DeleteGalmeRenWarrentyAsync(Domain.galmeren_warrenty galmeRenWarrenty);

        /// <summary>
        /// warrentyMachineFinished and warrentyOtherPartsFinished are separate nullable flags
        /// placed before the paging values, and pageSize defaults to int.MaxValue.
        /// </summary>
        Task<IPagedList<Domain.galmeren_warrenty>> GetAllGalmeRenWarrentysAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null, bool? warrentyMachineFinished = null, bool? warrentyOtherPartsFinished = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<Domain.galmeren_warrenty> GetGalmeRenWarrentyByIdAsync(int galmeRenWarrentyId);

        /// <summary>
        /// Returns a plain IList and takes neither filters nor paging arguments.
        /// </summary>
        Task<IList<galmeren_warrenty>> GetGalmeRenWarrentysNotFinishedAsync();

        Task InsertGalmeRenWarrentyAsync(Domain.galmeren_warrenty galmeRenWarrenty);

        Task UpdateGalmeRenWarrentyAsync(Domain.galmeren_warrenty galmeRenWarrenty);
    }
}
