/*
 * Declares CRUD and a paged text search for galmeren_contract_copy records.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenContractCopyService
    {
        Task DeleteGalmeRenContractCopyAsync(galmeren_contract_copy galmeRenContractCopy);

        /// <summary>
        /// A call with no arguments passes null search text and asks for page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<galmeren_contract_copy>> GetAllGalmeRenContractCopysAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_contract_copy> GetGalmeRenContractCopyByIdAsync(int galmeRenContractCopyId);

        Task InsertGalmeRenContractCopyAsync(galmeren_contract_copy galmeRenContractCopy);

        Task UpdateGalmeRenContractCopyAsync(galmeren_contract_copy galmeRenContractCopy);
    }
}
