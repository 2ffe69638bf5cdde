/*
 * Manages emergency-security product rows, which are children of an emergency-security record
 * linked by ElevGenEmergencySecurityId. Single-row reads and writes pass straight to the
 * repository. The two list reads go through the static cache, with one key holding the whole table
 * and one key per parent id holding that parent's rows. The bulk delete loads all rows of one
 * parent and removes them in a single call. The insert, update and delete methods here do not
 * clear either cache key themselves.
 */
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Services.Localization;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevGenEmergencySecurityProductService : IElevGenEmergencySecurityProductService
    {

        #region Fields

        /// <summary>
        /// Holds the two list caches, whose keys come from IxtetiaCacheKeysDefaults.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        private readonly IRepository<elev_gen_emergency_security_product> _elevGenEmergencySecurityProductRepository;



        #endregion

        #region Ctor

        public ElevGenEmergencySecurityProductService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_gen_emergency_security_product> elevGenEmergencySecurityProductRepository)
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _elevGenEmergencySecurityProductRepository = elevGenEmergencySecurityProductRepository;

        }
        #endregion

        #region Methods

        public virtual async Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elevGenEmergencySecurityProductRepository.DeleteAsync(elevGenEmergencySecurityProduct);
        }

        /// <summary>
        /// Takes a parent id, not a product id. It selects every product row under that parent and
        /// passes the list to the repository's batch delete.
        /// </summary>
        public virtual async Task DeleteElevGenEmergencySecurityProductsAsync(int elevGenEmergencySecurity)
        {
            var entity = await _elevGenEmergencySecurityProductRepository.GetAllAsync(query =>
            {
                return query.Where(sp => sp.ElevGenEmergencySecurityId == elevGenEmergencySecurity);
            });
            
         await _elevGenEmergencySecurityProductRepository.DeleteAsync(entity);
        }

        public virtual async Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId)
        {
            return await _elevGenEmergencySecurityProductRepository.GetByIdAsync(elevGenEmergencySecurityProductId, cache => default);
        }

        public virtual async Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsAsync()
        {
            // Sorting by parent id keeps each parent's rows next to each other in the cached list.
            var query = from sp in _elevGenEmergencySecurityProductRepository.Table
                        orderby sp.ElevGenEmergencySecurityId
                        select sp;

            // The query runs only when the cache has no entry under this fixed key. Later calls
            // get the stored list until that entry is removed or expires.
            var customersacce = await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevGenEmergencySecurityProductAllCacheKey), async () =>
                await query.ToListAsync());

            return customersacce;
        }

        public virtual async Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsByElevGenEmergencySecurityIdAsync(int elevGenEmergencySecurityId)
        {

            // The parent id is part of the key, so each parent gets its own entry. For example,
            // parent 5 and parent 7 are cached separately, and a change to one does not share an
            // entry with the other.
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevGenEmergencySecurityProductByElevGenEmergencySecurityCacheKey, elevGenEmergencySecurityId);

            var customersacce = await _staticCacheManager.GetAsync(cacheKey, async () =>
                await _elevGenEmergencySecurityProductRepository.Table.Where(sp => sp.ElevGenEmergencySecurityId == elevGenEmergencySecurityId).ToListAsync());

            return customersacce;
        }

        public virtual async Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elevGenEmergencySecurityProductRepository.InsertAsync(elevGenEmergencySecurityProduct);
        }

        public virtual async Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elevGenEmergencySecurityProductRepository.UpdateAsync(elevGenEmergencySecurityProduct);
        }

        #endregion
    }
}
