/*
 * Stores and fetches elev_additional_work records through a single repository. Only the full list
 * goes through the static cache, under the one key ElevAdditionalWorkAllCacheKey. Lookups by one
 * id or by an id array, and inserts, updates and deletes, are direct repository calls.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Services.Stores;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevAdditionalWork service
    /// </summary>
    public class ElevAdditionalWorkService : IElevAdditionalWorkService
    {
        #region Fields

        /// <summary>
        /// The cache manager holds the full list that GetAllElevAdditionalWorksAsync returns.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly IRepository<elev_additional_work> _elevAdditionalWorkRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Of the five parameters, only the cache manager and the repository are kept in fields.
        /// </summary>
        public ElevAdditionalWorkService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_additional_work> elevAdditionalWorkRepository,
            IStoreContext storeContext,
            IStoreMappingService storeMappingService)
        {
            _staticCacheManager = staticCacheManager;
            _elevAdditionalWorkRepository = elevAdditionalWorkRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevAdditionalWork
        /// </summary>
        /// <param name="elevAdditionalWork">ElevAdditionalWork</param>
        public virtual async Task DeleteElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork)
        {
            await _elevAdditionalWorkRepository.DeleteAsync(elevAdditionalWork);
        }

        /// <summary>
        /// Gets all ElevAdditionalWorks
        /// </summary>
        /// <returns>ElevAdditionalWorks</returns>
        public virtual async Task<IList<elev_additional_work>> GetAllElevAdditionalWorksAsync()
        {

            // The key takes no arguments, so every caller shares one cached list.
            var key = _staticCacheManager
                .PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevAdditionalWorkAllCacheKey);

            // Sorted newest CreatedOnUtc first, with ties broken by Name. For example, two works
            // created at the same moment named "Beta" and "Alpha" come back as Alpha then Beta,
            // after any newer work. The repository query runs only when the key has no entry.
            return await _staticCacheManager.GetAsync(key, () => _elevAdditionalWorkRepository.GetAllAsync(query =>
            {
                return query.OrderByDescending(c => c.CreatedOnUtc).ThenBy(c => c.Name);
            }));
        }

        /// <summary>
        /// Gets a elevAdditionalWork
        /// </summary>
        /// <param name="elevAdditionalWorkId">ElevAdditionalWork identifier</param>
        /// <returns>ElevAdditionalWork</returns>
        public virtual async Task<elev_additional_work> GetElevAdditionalWorkByIdAsync(int elevAdditionalWorkId)
        {
            return await _elevAdditionalWorkRepository.GetByIdAsync(elevAdditionalWorkId, cache => default);
        }

        /// <summary>
        /// Gets a elevAdditionalWork collection by list of identifiers
        /// </summary>
        /// <param name="elevAdditionalWorkIds">elevAdditionalWork identifiers</param>
        /// <returns>ElevAdditionalWork collection</returns>
        public virtual async Task<IList<elev_additional_work>> GetElevAdditionalWorksByIdsAsync(int[] elevAdditionalWorkIds)
        {
            // The id array is passed as given to the repository, which returns the records it
            // finds for those ids.
            return await _elevAdditionalWorkRepository.GetByIdsAsync(elevAdditionalWorkIds);
        }

        /// <summary>
        /// Inserts a elevAdditionalWork
        /// </summary>
        /// <param name="elevAdditionalWork">ElevAdditionalWork</param>
        public virtual async Task InsertElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork)
        {
            await _elevAdditionalWorkRepository.InsertAsync(elevAdditionalWork);
        }

        /// <summary>
        /// Updates the elevAdditionalWork
        /// </summary>
        /// <param name="elevAdditionalWork">ElevAdditionalWork</param>
        public virtual async Task UpdateElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork)
        {
            await _elevAdditionalWorkRepository.UpdateAsync(elevAdditionalWork);
        }

        #endregion
    }
}
