/*
 * Manages the clause rows of general conditions: single-row create, update and delete, a bulk
 * delete by parent condition id, a by-id lookup, and two cached list reads. One list holds every
 * row across all conditions and the other holds the rows of one parent condition; each is stored
 * under its own static cache key, so repeated calls skip the database while that entry stays in
 * the cache. Both lists sort by DisplayOrder and then by the GeneralCondition value, and the full
 * list first groups rows by parent condition id.
 */
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// galmeren_general_condition_detail service
    /// </summary>
    public class GalmeRenGeneralConditionDetailService : IGalmeRenGeneralConditionDetailService
    {
        #region Fields

        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        private readonly IRepository<galmeren_general_condition_detail> _galmeRenGeneralConditionDetailRepository;

        #endregion

        #region Ctor

        public GalmeRenGeneralConditionDetailService(IStaticCacheManager staticCacheManager, ILocalizationService localizationService, IRepository<galmeren_general_condition_detail> galmeRenGeneralConditionDetailRepository)
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _galmeRenGeneralConditionDetailRepository = galmeRenGeneralConditionDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a galmeren_general_condition_detail
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetail">galmeren_general_condition_detail</param>
        public virtual async Task DeleteGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail)
        {
            // Removes one row only; the cached lists built below are not touched by this method.
            await _galmeRenGeneralConditionDetailRepository.DeleteAsync(galmeRenGeneralConditionDetail);
        }

        /// <summary>
        /// Deletes all galmeren_general_condition_detail of a general condition
        /// </summary>
        /// <param name="galmeRenGeneralCondition">The galmeren_generalcondition identifier</param>
        public virtual async Task DeleteGalmeRenGeneralConditionDetailsAsync(int galmeRenGeneralCondition)
        {
            // Loads every detail row of the given condition first and then hands the whole list to
            // the repository in one delete call; the default GetAllAsync arguments mean no caching
            // is involved in the load.
            var detailItems = await _galmeRenGeneralConditionDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.GalmeRenGeneralConditionId == galmeRenGeneralCondition);
            });
            await _galmeRenGeneralConditionDetailRepository.DeleteAsync(detailItems);
        }


        /// <summary>
        /// Gets a galmeren_general_condition_detail 
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetailId">The galmeren_general_condition_detail identifier</param>
        /// <returns>galmeren_general_condition_detail</returns>
        public virtual async Task<galmeren_general_condition_detail> GetGalmeRenGeneralConditionDetailByIdAsync(int galmeRenGeneralConditionDetailId)
        {
            // Returning default from the key selector makes the repository use its standard
            // per-entity cache key, so the lookup can be answered from the cache.
            return await _galmeRenGeneralConditionDetailRepository.GetByIdAsync(galmeRenGeneralConditionDetailId, cache => default);
        }

        /// <summary>
        /// Gets all galmeren_general_condition_detail
        /// </summary>
        public virtual async Task<IList<galmeren_general_condition_detail>> GetGalmeRenGeneralConditionDetailsAsync()
        {
            // The query is only composed here and is not executed until the cache misses. Example
            // of the ordering: rows (condition 2, order 1), (condition 1, order 5), (condition 1,
            // order 2) come back as (1, 2), (1, 5), (2, 1), with the GeneralCondition value
            // breaking any remaining ties.
            var query = _galmeRenGeneralConditionDetailRepository.Table
                .OrderBy(sp => sp.GalmeRenGeneralConditionId).ThenBy(sp => sp.DisplayOrder).ThenBy(sp => sp.GeneralCondition);

            // A single key with no parameters, so every caller shares one cached list of all rows.
            var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenGeneralConditionDetailAllCacheKey);

            // On a miss the composed query is run and its list is stored; on a hit the database is
            // not queried at all.
            return await _staticCacheManager.GetAsync(key, async () => await query.ToListAsync());

        }

        /// <summary>
        /// Gets all galmeren_general_condition_detail
        /// </summary>
        public virtual async Task<IList<galmeren_general_condition_detail>> GetGalmeRenGeneralConditionDetailsByGalmeRenGeneralConditionIdAsync(int galmeRenGeneralConditionId)
        {
            // The parent condition id is part of the key, so each condition's rows are cached
            // separately from the full list above.
            var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenGeneralConditionDetailByGalmeRenGeneralConditionCacheKey, galmeRenGeneralConditionId);

            return await _staticCacheManager.GetAsync(key, async () =>
            {
                // Only rows of the requested condition are read, in DisplayOrder and then
                // GeneralCondition order; a condition with no rows yields an empty list, which is
                // cached like any other result.
                return await _galmeRenGeneralConditionDetailRepository.Table
                .Where(sp => sp.GalmeRenGeneralConditionId == galmeRenGeneralConditionId).OrderBy(sp => sp.DisplayOrder).ThenBy(sp => sp.GeneralCondition)
                .ToListAsync();
            });
        }

        /// <summary>
        /// Insert a galmeren_general_condition_detail
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetail">galmeren_general_condition_detail</param>
        public virtual async Task InsertGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail)
        {
            await _galmeRenGeneralConditionDetailRepository.InsertAsync(galmeRenGeneralConditionDetail);
        }

        /// <summary>
        /// Updates the galmeren_general_condition_detail
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetail">galmeren_general_condition_detail</param>
        public virtual async Task UpdateGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail)
        {
            await _galmeRenGeneralConditionDetailRepository.UpdateAsync(galmeRenGeneralConditionDetail);
        }

        #endregion
    }
}
