using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// elev_stage detail service
    /// </summary>
    public class ElevStageDetailService : IElevStageDetailService
    {
        #region Fields
        /// <summary>
        /// Lists built through this cache manager are kept under keys from IxtetiaCacheKeysDefaults
        /// and are served from the cache once loaded.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        private readonly IRepository<elev_stage_detail> _elevStageDetailRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// All three dependencies come from dependency injection; the localization service is held
        /// but not called by any method in this class.
        /// </summary>
        public ElevStageDetailService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_stage_detail> elevStageDetailRepository)
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _elevStageDetailRepository = elevStageDetailRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Deletes an elev_stage detail
        /// </summary>
        /// <param name="elevStageDetail">elev_stage detail</param>
        public virtual async Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail)
        {
            await _elevStageDetailRepository.DeleteAsync(elevStageDetail);
        }
        /// <summary>
        /// Deletes all details of an elev_stage
        /// </summary>
        /// <param name="elevStage">elev_stage identifier</param>
        public virtual async Task DeleteElevStageDetailsAsync(int elevStage)
        {
            // Loads every detail whose ElevStageId matches, so an identifier with no details
            // yields an empty list.
            var stageContract = await _elevStageDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevStageId == elevStage);
            });

            // Removes the whole set loaded above in one repository call rather than one call per
            // detail.
            await _elevStageDetailRepository.DeleteAsync(stageContract);
        }
        /// <summary>
        /// Gets an elev_stage detail
        /// </summary>
        /// <param name="elevStageDetailId">elev_stage detail identifier</param>
        /// <returns>elev_stage detail</returns>
        public virtual async Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId)
        {
            // The cache-key factory returns default, so the row is read from the database each
            // time rather than from the static cache.
            return await _elevStageDetailRepository.GetByIdAsync(elevStageDetailId, cache => default);
        }
        /// <summary>
        /// Gets all elev_stage details
        /// </summary>
        /// <returns>elev_stage details</returns>
        public virtual async Task<IList<elev_stage_detail>> GetElevStageDetailsAsync()
        {
            // Ordered by creation time, oldest first; the query is only built here and runs inside
            // the cache callback on a cache miss.
            var query = _elevStageDetailRepository.Table.OrderBy(sp => sp.CreatedOnUtc);

            // Inserts, updates and deletes in this class do not remove this entry, so the list
            // stays as first loaded until the key is cleared or expires.
            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevStageDetailAllCacheKey), async () => await query.ToListAsync());
        }
        /// <summary>
        /// Gets all details of an elev_stage
        /// </summary>
        /// <param name="elevStageId">elev_stage identifier</param>
        /// <returns>elev_stage details</returns>
        public virtual async Task<IList<elev_stage_detail>> GetElevStageDetailsByElevStageIdAsync(int elevStageId)
        {
            // The stage identifier is part of the key, so each stage has its own cached list, for
            // example stage 7 and stage 8 get separate entries.
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevStageDetailByElevStageCacheKey, elevStageId);
            // The database query runs only when no entry exists for this key; later calls return
            // the cached list, oldest detail first.
            return await _staticCacheManager.GetAsync(cacheKey, async () => await _elevStageDetailRepository.Table
                .OrderBy(sp => sp.CreatedOnUtc)
                .Where(sp => sp.ElevStageId == elevStageId)
                .ToListAsync());
        }
        /// <summary>
        /// Inserts an elev_stage detail
        /// </summary>
        /// <param name="elevStageDetail">elev_stage detail</param>
        public virtual async Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail)
        {
            await _elevStageDetailRepository.InsertAsync(elevStageDetail);
        }
        /// <summary>
        /// Updates the elev_stage detail
        /// </summary>
        /// <param name="elevStageDetail">elev_stage detail</param>
        public virtual async Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail)
        {
            await _elevStageDetailRepository.UpdateAsync(elevStageDetail);
        }
        #endregion
    }
}
