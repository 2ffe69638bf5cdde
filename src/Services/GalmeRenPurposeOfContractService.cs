/*
 * Lists, fetches, inserts, updates and deletes contract purposes, passing each call through to one
 * injected repository without validation or extra state. Only the list method adds logic: an
 * optional text filter applied before paging.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Data service for contract purposes, built on the shared nopCommerce repository for
    /// galmeren_purposeofcontract.
    /// </summary>
    public class GalmeRenPurposeOfContractService : IGalmeRenPurposeOfContractService
    {
        #region Fields

        private readonly IRepository<Domain.galmeren_purposeofcontract> _galmeRenPurposeOfContractRepository;

        #endregion

        #region Ctor

        public GalmeRenPurposeOfContractService(IRepository<Domain.galmeren_purposeofcontract> galmeRenPurposeOfContractRepository)
        {
            _galmeRenPurposeOfContractRepository = galmeRenPurposeOfContractRepository;
        }

        #endregion

        #region Methods
        public virtual async Task DeleteGalmeRenPurposeOfContractAsync(Domain.galmeren_purposeofcontract galmeRenPurposeOfContract)
        {
            await _galmeRenPurposeOfContractRepository.DeleteAsync(galmeRenPurposeOfContract);
        }

        public virtual async Task<IPagedList<Domain.galmeren_purposeofcontract>> GetAllGalmeRenPurposeOfContractsAsync(
               string searchText = null,
               int pageIndex = 0,
               int pageSize = int.MaxValue)
        {
            // The query function runs before paging, so pageIndex and pageSize count only rows
            // that pass the filter. The two false arguments request the rows rather than just a
            // total, and exclude soft-deleted rows.
            return await _galmeRenPurposeOfContractRepository.GetAllPagedAsync(query =>
            {               
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Matches on Name or Description; for example, a searchText of "lease" keeps a
                    // row whose Description contains "lease" even when its Name does not.
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.Description.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<Domain.galmeren_purposeofcontract> GetGalmeRenPurposeOfContractByIdAsync(int galmeRenPurposeOfContractId)
        {
            // Reads one row by id; the cache-key callback returns default rather than a key.
            return await _galmeRenPurposeOfContractRepository.GetByIdAsync(galmeRenPurposeOfContractId, cache => default);
        }

        public virtual async Task InsertGalmeRenPurposeOfContractAsync(Domain.galmeren_purposeofcontract galmeRenPurposeOfContract)
        {
            await _galmeRenPurposeOfContractRepository.InsertAsync(galmeRenPurposeOfContract);
        }

        public virtual async Task UpdateGalmeRenPurposeOfContractAsync(Domain.galmeren_purposeofcontract galmeRenPurposeOfContract)
        {
            await _galmeRenPurposeOfContractRepository.UpdateAsync(galmeRenPurposeOfContract);
        }

        #endregion
    }
}
