/*
 * Declares asynchronous insert, update, delete, read-by-identifier and paged search operations for
 * galmeren_purposeofcontract records, naming the type through its Domain namespace.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenPurposeOfContractService
    {
        Task DeleteGalmeRenPurposeOfContractAsync(Domain.galmeren_purposeofcontract galmeRenPurposeOfContract);

        /// <summary>
        /// Search text defaults to null and pageSize to int.MaxValue, so a call with no arguments
        /// requests a single page able to hold every row.
        /// </summary>
        Task<IPagedList<Domain.galmeren_purposeofcontract>> GetAllGalmeRenPurposeOfContractsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<Domain.galmeren_purposeofcontract> GetGalmeRenPurposeOfContractByIdAsync(int galmeRenPurposeOfContractId);

        Task InsertGalmeRenPurposeOfContractAsync(Domain.galmeren_purposeofcontract galmeRenPurposeOfContract);

        Task UpdateGalmeRenPurposeOfContractAsync(Domain.galmeren_purposeofcontract galmeRenPurposeOfContract);
    }
}
