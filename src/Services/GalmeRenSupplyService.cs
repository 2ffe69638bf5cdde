/*
 * Manages galmeren_supply rows through one injected repository, with plain pass-through insert,
 * update, delete and get-by-id calls. Two read paths add logic. The first is a paged search that
 * combines optional flag, date-range and text filters and sorts by start date. The second is an
 * unpaged list of supplies not yet marked finished. Neither read path changes state, so they can
 * be called in any order.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenSupplyService : IGalmeRenSupplyService
    {
        #region Fields

        private readonly IRepository<Domain.galmeren_supply> _galmeRenSupplyRepository;

        #endregion

        #region Ctor

        public GalmeRenSupplyService(IRepository<Domain.galmeren_supply> galmeRenSupplyRepository)
        {
            _galmeRenSupplyRepository = galmeRenSupplyRepository;
        }

        #endregion

        #region Methods
        public virtual async Task DeleteGalmeRenSupplyAsync(Domain.galmeren_supply galmeRenSupply)
        {
            await _galmeRenSupplyRepository.DeleteAsync(galmeRenSupply);
        }

        public virtual async Task<IPagedList<Domain.galmeren_supply>> GetAllGalmeRenSupplysAsync(
            DateTime? createdFromUtc = null, 
            DateTime? createdToUtc = null,
            string searchText = null,
            bool? supplyFinished = null,
            int pageIndex = 0, 
            int pageSize = int.MaxValue)
        {
            return await _galmeRenSupplyRepository.GetAllPagedAsync(query =>
            {
                if (supplyFinished.HasValue)
                {
                    query = query.Where(pr => pr.SupplyFinished == supplyFinished.Value);
                }
                
                // Both date bounds test SupplyEndDateUtc, not the start date, and both are
                // inclusive: with createdFromUtc at day 1 and createdToUtc at day 10, a supply
                // ending on day 10 is kept and one ending on day 11 is dropped.
                if (createdFromUtc.HasValue)
                {
                    query = query.Where(pr => createdFromUtc.Value <= pr.SupplyEndDateUtc);
                }

                if (createdToUtc.HasValue)
                {
                    query = query.Where(pr => createdToUtc.Value >= pr.SupplyEndDateUtc);
                }

                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.Description.Contains(searchText));
                }

                // Sorting comes after all filters, so the page is taken from the filtered set,
                // newest SupplyStartDateUtc first.
                query = query.OrderByDescending(pr => pr.SupplyStartDateUtc);

                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<Domain.galmeren_supply> GetGalmeRenSupplyByIdAsync(int galmeRenSupplyId)
        {
            return await _galmeRenSupplyRepository.GetByIdAsync(galmeRenSupplyId, cache => default);
        }

        public virtual async Task<IList<galmeren_supply>> GetGalmeRenSupplysNotFinishedAsync()
        {
            // Unlike the paged search, this returns every unfinished supply in one list, newest
            // start first; the null argument supplies no cache-key callback.
            return await _galmeRenSupplyRepository.GetAllAsync(query => query.Where(sr => sr.SupplyFinished == false)
                                                                   .OrderByDescending(sr => sr.SupplyStartDateUtc), null, false);
        }

        public virtual async Task InsertGalmeRenSupplyAsync(Domain.galmeren_supply galmeRenSupply)
        {
            await _galmeRenSupplyRepository.InsertAsync(galmeRenSupply);
        }

        public virtual async Task UpdateGalmeRenSupplyAsync(Domain.galmeren_supply galmeRenSupply)
        {
            await _galmeRenSupplyRepository.UpdateAsync(galmeRenSupply);
        }

        #endregion
    }
}
