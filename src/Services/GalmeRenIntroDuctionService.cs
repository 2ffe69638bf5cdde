/*
 * Handles storage of galmeren_introduction rows through a single repository, offering insert,
 * update, delete, lookup by id and a paged text search. The methods share nothing but the
 * repository and can be called in any order.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenIntroDuctionService : IGalmeRenIntroDuctionService
    {
        private readonly IRepository<galmeren_introduction> _galmeRenIntroDuctionRepository;

        public GalmeRenIntroDuctionService(IRepository<galmeren_introduction> galmeRenIntroDuctionRepository)
        {
            _galmeRenIntroDuctionRepository = galmeRenIntroDuctionRepository;
        }

        public virtual async Task DeleteGalmeRenIntroDuctionAsync(galmeren_introduction galmeRenIntroDuction)
        {
            await _galmeRenIntroDuctionRepository.DeleteAsync(galmeRenIntroDuction);
        }

        /// <summary>
        /// A null or empty searchText applies no filter, and since no ordering is added the rows
        /// come back in the database's natural order. A non-empty value keeps rows whose Name,
        /// Description or Body contains it.
        /// </summary>
        public virtual async Task<IPagedList<galmeren_introduction>> GetAllGalmeRenIntroDuctionsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _galmeRenIntroDuctionRepository.GetAllPagedAsync(query =>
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

        public virtual async Task<galmeren_introduction> GetGalmeRenIntroDuctionByIdAsync(int galmeRenIntroDuctionId)
        {
            // Returns the row for that id and reads past the entity cache, because the key
            // function yields null.
            return await _galmeRenIntroDuctionRepository.GetByIdAsync(galmeRenIntroDuctionId, cache => default);
        }

        public virtual async Task InsertGalmeRenIntroDuctionAsync(galmeren_introduction galmeRenIntroDuction)
        {
            await _galmeRenIntroDuctionRepository.InsertAsync(galmeRenIntroDuction);
        }

        public virtual async Task UpdateGalmeRenIntroDuctionAsync(galmeren_introduction galmeRenIntroDuction)
        {
            await _galmeRenIntroDuctionRepository.UpdateAsync(galmeRenIntroDuction);
        }
    }
}
