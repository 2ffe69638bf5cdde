/*
 * Stores and fetches galmeren_contract_copy records through one repository, with no caching in
 * this class. The list method pages its results and can filter them by a search text matched
 * against name and description. The other methods are single-record repository calls.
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
    /// <summary>
    /// GalmeRenContractCopy service
    /// </summary>
    public class GalmeRenContractCopyService : IGalmeRenContractCopyService
    {
        #region Fields

        private readonly IRepository<galmeren_contract_copy> _galmeRenContractCopyRepository;
        #endregion

        #region Ctor

        public GalmeRenContractCopyService(
            IRepository<galmeren_contract_copy> galmeRenContractCopyRepository)
        {
            _galmeRenContractCopyRepository = galmeRenContractCopyRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a galmeRenContractCopy
        /// </summary>
        /// <param name="galmeRenContractCopy">GalmeRenContractCopy</param>
        public virtual async Task DeleteGalmeRenContractCopyAsync(galmeren_contract_copy galmeRenContractCopy)
        {

            await _galmeRenContractCopyRepository.DeleteAsync(galmeRenContractCopy);
        }

        /// <summary>
        /// Gets all GalmeRenContractCopys
        /// </summary>
        /// <param name="searchText">Text to search in name and description; null to get all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>GalmeRenContractCopys</returns>
        public virtual async Task<IPagedList<galmeren_contract_copy>> GetAllGalmeRenContractCopysAsync(
            string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {

            //paging
            return await _galmeRenContractCopyRepository.GetAllPagedAsync(query =>
            {
                // A null or empty searchText adds no filter, so every record is paged. pageSize
                // defaults to int.MaxValue, which puts all matches in page 0.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // A record matches when either Name or Description contains the text. For
                    // example, "Pump" matches a record named "Pump check" or one whose description
                    // is "Replace Pump seals".
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.Description.Contains(searchText));

                }
                // The query goes back to GetAllPagedAsync, which applies pageIndex and pageSize.
                // pageIndex starts at 0, so pageIndex 2 with pageSize 10 asks for the 21st to 30th
                // matches.
                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a galmeRenContractCopy
        /// </summary>
        /// <param name="galmeRenContractCopyId">GalmeRenContractCopy identifier</param>
        /// <returns>GalmeRenContractCopy</returns>
        public virtual async Task<galmeren_contract_copy> GetGalmeRenContractCopyByIdAsync(int galmeRenContractCopyId)
        {
            return await _galmeRenContractCopyRepository.GetByIdAsync(galmeRenContractCopyId, cache => default);
        }

        /// <summary>
        /// Inserts a galmeRenContractCopy
        /// </summary>
        /// <param name="galmeRenContractCopy">GalmeRenContractCopy</param>
        public virtual async Task InsertGalmeRenContractCopyAsync(galmeren_contract_copy galmeRenContractCopy)
        {
            await _galmeRenContractCopyRepository.InsertAsync(galmeRenContractCopy);
        }

        /// <summary>
        /// Updates the galmeRenContractCopy
        /// </summary>
        /// <param name="galmeRenContractCopy">GalmeRenContractCopy</param>
        public virtual async Task UpdateGalmeRenContractCopyAsync(galmeren_contract_copy galmeRenContractCopy)
        {
            await _galmeRenContractCopyRepository.UpdateAsync(galmeRenContractCopy);
        }

        #endregion
    }
}
