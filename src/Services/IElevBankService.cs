/*
 * Declares the delete, insert, update, single lookup and paged listing operations for elev_bank
 * records.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevBankService
    {
        Task DeleteElevBankAsync(Domain.elev_bank elevBank);

        /// <summary>
        /// Defaults to corporateId 0, no search text and page 0 of int.MaxValue rows, so a bare
        /// call asks for one page as large as possible.
        /// </summary>
        Task<IPagedList<Domain.elev_bank>> GetAllElevBanksAsync(int corporateId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<Domain.elev_bank> GetElevBankByIdAsync(int elevBankId);

        Task InsertElevBankAsync(Domain.elev_bank elevBank);

        Task UpdateElevBankAsync(Domain.elev_bank elevBank);
    }
}
