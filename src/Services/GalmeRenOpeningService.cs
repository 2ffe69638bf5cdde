/*
 * Persists galmeren_opening rows through one injected repository and exposes insert, update,
 * delete, lookup by id and a paged search; it holds no other state.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenOpeningService : IGalmeRenOpeningService
    {
        private readonly IRepository<galmeren_opening> _galmeRenOpeningRepository;

        public GalmeRenOpeningService(IRepository<galmeren_opening> galmeRenOpeningRepository)
        {
            _galmeRenOpeningRepository = galmeRenOpeningRepository;
        }

        public virtual async Task DeleteGalmeRenOpeningAsync(galmeren_opening galmeRenOpening)
        {
            await _galmeRenOpeningRepository.DeleteAsync(galmeRenOpening);
        }

        /// <summary>
        /// A non-empty searchText keeps rows whose Name, Description or Body contains it. Null or
        /// empty returns all rows, and with the default pageSize of int.MaxValue they arrive as a
        /// single page in no explicit order.
        /// </summary>
        public virtual async Task<IPagedList<galmeren_opening>> GetAllGalmeRenOpeningsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _galmeRenOpeningRepository.GetAllPagedAsync(query =>
            {
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                    pr.Description.Contains(searchText) ||
                        pr.Body.Contains(searchText));
                }
                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<galmeren_opening> GetGalmeRenOpeningByIdAsync(int galmeRenOpeningId)
        {
            // The key function returns null, so this bypasses the entity cache and queries the
            // database.
            return await _galmeRenOpeningRepository.GetByIdAsync(galmeRenOpeningId, cache => default);
        }

        public virtual async Task InsertGalmeRenOpeningAsync(galmeren_opening galmeRenOpening)
        {
            await _galmeRenOpeningRepository.InsertAsync(galmeRenOpening);
        }

        public virtual async Task UpdateGalmeRenOpeningAsync(galmeren_opening galmeRenOpening)
        {
            await _galmeRenOpeningRepository.UpdateAsync(galmeRenOpening);
        }
    }
}
