/*
 * Reads and writes elev_additionalwork_detail records through one repository, keeping the two list
 * queries in the static cache. GetElevAdditionalWorkDetailsAsync caches the whole table under a
 * single key. GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync caches each parent work's
 * details under a key that includes that work's id. Insert, update and delete go straight to the
 * repository, and DeleteAdditionalWorkDetailsAsync removes all the details of one parent work in a
 * single call.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevAdditionalWorkDetail service
    /// </summary>
    public class ElevAdditionalWorkDetailService : IElevAdditionalWorkDetailService
    {
        #region Fields

        /// <summary>
        /// Holds list results under keys built from IxtetiaCacheKeysDefaults.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        private readonly IRepository<elev_additionalwork_detail> _elevAdditionalWorkDetailRepository;
        #endregion

        #region Ctor

        public ElevAdditionalWorkDetailService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_additionalwork_detail> elevAdditionalWorkDetailRepository
            )
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _elevAdditionalWorkDetailRepository = elevAdditionalWorkDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevAdditionalWorkDetail
        /// </summary>
        /// <param name="elevAdditionalWorkDetail">ElevAdditionalWorkDetail</param>
        public virtual async Task DeleteElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail)
        {

            await _elevAdditionalWorkDetailRepository.DeleteAsync(elevAdditionalWorkDetail);
        }

        /// <summary>
        /// The argument is the parent work's id, not the id of a detail.
        /// </summary>
        public virtual async Task DeleteAdditionalWorkDetailsAsync(int elevAdditionalWork)
        {

            // Loads every detail whose ElevAdditionalWorkId equals the argument, then hands the
            // whole list to the repository's delete. For a work id with no details, that list is
            // empty.
            var records = await _elevAdditionalWorkDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevAdditionalWorkId == elevAdditionalWork);
            });

            await _elevAdditionalWorkDetailRepository.DeleteAsync(records);
        }

        /// <summary>
        /// Gets a elevAdditionalWorkDetail
        /// </summary>
        /// <param name="elevAdditionalWorkDetailId">ElevAdditionalWorkDetail identifier</param>
        /// <returns>ElevAdditionalWorkDetail</returns>
        public virtual async Task<elev_additionalwork_detail> GetElevAdditionalWorkDetailByIdAsync(int elevAdditionalWorkDetailId)
        {
            return await _elevAdditionalWorkDetailRepository.GetByIdAsync(elevAdditionalWorkDetailId, cache => default);
        }

        /// <summary>
        /// Gets all ElevAdditionalWorkDetail
        /// </summary>
        /// <returns>ElevAdditionalWorkDetail</returns>
        public virtual async Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsAsync()
        {
            // Sorted by parent work id, then DisplayOrder, then Name, so the details of one work
            // sit together in display order. For example, rows (work 2, order 1), (work 1, order
            // 5) and (work 1, order 2) come back as work 1 order 2, work 1 order 5, work 2 order
            // 1.
            var query =
                from sp in _elevAdditionalWorkDetailRepository.Table
                orderby sp.ElevAdditionalWorkId, sp.DisplayOrder, sp.Name
                select sp;

            //cache
            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevAdditionalWorkDetailAllCacheKey),
                async () => await query.ToListAsync());
        }

        /// <summary>
        /// Gets the elevAdditionalWorkDetails of a elevAdditionalWork
        /// </summary>
        /// <param name="elevAdditionalWorkId">ElevAdditionalWork identifier</param>
        /// <returns>ElevAdditionalWorkDetails</returns>
        public virtual async Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(int elevAdditionalWorkId)
        {
            // The work id is part of the key, so works 4 and 7 get separate cache entries. The
            // query inside runs only when no entry exists for that key, and it orders one work's
            // details by DisplayOrder, then Name.
            var key = _staticCacheManager
                .PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevAdditionalWorkDetailByElevAdditionalWorkCacheKey, elevAdditionalWorkId);

            return await _staticCacheManager.GetAsync(key, async () => (await _elevAdditionalWorkDetailRepository.Table
                .OrderBy(v => v.DisplayOrder).ThenBy(v => v.Name).Where(v => v.ElevAdditionalWorkId == elevAdditionalWorkId).ToListAsync()));
        }

        /// <summary>
        /// Inserts a elevAdditionalWorkDetail
        /// </summary>
        /// <param name="elevAdditionalWorkDetail">ElevAdditionalWorkDetail</param>
        public virtual async Task InsertElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail)
        {
            await _elevAdditionalWorkDetailRepository.InsertAsync(elevAdditionalWorkDetail);
        }

        /// <summary>
        /// Updates the elevAdditionalWorkDetail
        /// </summary>
        /// <param name="elevAdditionalWorkDetail">ElevAdditionalWorkDetail</param>
        public virtual async Task UpdateElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail)
        {
            await _elevAdditionalWorkDetailRepository.UpdateAsync(elevAdditionalWorkDetail);
        }

        #endregion
    }
}
