/*
 * Manages elev_gen_cabin_product mapping rows: single inserts, updates and deletes, a bulk delete
 * of every mapping for one cabin id, an uncached lookup by id, and two list reads that go through
 * the static cache. The list reads store their results under keys from IxtetiaCacheKeysDefaults,
 * with one shared key for the full list and one key per cabin id. Repeated calls therefore return
 * the stored list instead of querying again for as long as those keys remain.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevGenCabins product service
    /// </summary>
    public class ElevGenCabinProductService : IElevGenCabinProductService
    {
        #region Fields
        /// <summary>
        /// Used only by the two list reads; the single-row methods go straight to the repository.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly IRepository<elev_gen_cabin_product> _elevGenCabinProductRepository;
        #endregion

        #region Ctor

        public ElevGenCabinProductService(IStaticCacheManager staticCacheManager,
            IRepository<elev_gen_cabin_product> elevGenCabinProductRepository)
        {
            _staticCacheManager = staticCacheManager;
            _elevGenCabinProductRepository = elevGenCabinProductRepository;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevgencabin/product mapping
        /// </summary>
        /// <param name="elevGenCabinProduct">Elevgencabin/product mapping</param>
        public virtual async Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.DeleteAsync(elevGenCabinProduct);
        }
        /// <summary>
        /// Deletes all product mappings of a elevgencabin
        /// </summary>
        /// <param name="elevGenCabin">ElevGenCabin identifier</param>
        public virtual async Task DeleteElevGenCabinProductsAsync(int elevGenCabin)
        {
            // The matching rows are loaded first and then handed to the repository's list delete
            // in one call; a cabin id with no mappings yields an empty list here.
            var mapping = await _elevGenCabinProductRepository.GetAllAsync(query =>
            {
                return from sr in query
                       where sr.ElevGenCabinId == elevGenCabin
                       select sr;
            });

            await _elevGenCabinProductRepository.DeleteAsync(mapping);
        }
        /// <summary>
        /// Gets a elevgencabin/product mapping 
        /// </summary>
        /// <param name="elevGenCabinProductId">elevgencabin mapping identifier</param>
        /// <returns>ElevGenCabins mapping</returns>
        public virtual async Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId)
        {
            // The null-returning key callback means no cache key is built for this lookup.
            return await _elevGenCabinProductRepository.GetByIdAsync(elevGenCabinProductId, cache => null);
        }

        /// <summary>
        /// Gets elevgencabin/product mapping collection
        /// </summary>
        /// <returns>Elevgencabin/product mapping collection</returns>
        public virtual async Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsAsync()
        {
            // Only defines the query. It runs inside the factory below, and only when the cache
            // has no entry under the key, so a cache hit never touches the database.
            var query = _elevGenCabinProductRepository.Table
                .OrderBy(sp => sp.ElevGenCabinId);

            var productElevGenCabins = await _staticCacheManager.GetAsync(_staticCacheManager
                .PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevGenCabinProductAllCacheKey), async () =>
                    await query.ToListAsync());

            return productElevGenCabins;
        }

        public virtual async Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsByElevGenCabinIdAsync(int elevGenCabinId)
        {
            // The cabin id is part of the key, so cabin 5 and cabin 7 are cached as separate
            // lists, and reading one does not fill the other.
            var elevGenCabinCacheKey = _staticCacheManager
                .PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevGenCabinProductByElevGenCabinCacheKey,
                elevGenCabinId);

            // Unlike the full list, these rows are not sorted, so their order is whatever the
            // database returns.
            var elevGenCabinProducts = await _staticCacheManager.GetAsync(elevGenCabinCacheKey, async () =>
                 await _elevGenCabinProductRepository.Table.Where(sp => sp.ElevGenCabinId == elevGenCabinId).ToListAsync());

            return elevGenCabinProducts;
        }

        /// <summary>
        /// Inserts a elevgencabin/product mapping
        /// </summary>
        /// <param name="elevGenCabinProduct">Elevgencabin/product mapping</param>
        public virtual async Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.InsertAsync(elevGenCabinProduct);
        }

        /// <summary>
        /// Updates the elevgencabin/product mapping
        /// </summary>
        /// <param name="elevGenCabinProduct">Elevgencabin/product mapping</param>
        public virtual async Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.UpdateAsync(elevGenCabinProduct);
        }
        #endregion
    }
}
