/*
 * Reads and writes elev_changed_parts_assay_detail rows through one repository, and caches the two
 * list reads in the static cache. The full list and the per-assay list are each built by a
 * deferred query that reaches the database only when its cache key misses. Later calls get the
 * stored list instead. The single-row read, insert, update and both deletes go straight to the
 * repository, and this class itself removes no cache entry after a write. The bulk delete first
 * loads every detail row of one assay id and then passes that whole list to the repository in one
 * call.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Stores;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Orders;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Claims;
using System.Threading.Tasks;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevChangedPartsAssayDetail service
    /// </summary>
    public class ElevChangedPartsAssayDetailService : IElevChangedPartsAssayDetailService
    {
        #region Fields

        /// <summary>
        /// Shared cache for the two list reads. Both keys are prepared from
        /// IxtetiaCacheKeysDefaults entries for the default cache.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Repository for the detail rows. Every read and write in this class, cached or not, ends
        /// up here.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_detail> _elevChangedPartsAssayDetailRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the three injected dependencies and makes no call on them, so building the
        /// service touches neither cache nor database.
        /// </summary>
        public ElevChangedPartsAssayDetailService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_changed_parts_assay_detail> elevChangedPartsAssayDetailRepository
           )
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _elevChangedPartsAssayDetailRepository = elevChangedPartsAssayDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            // Removes just the one entity passed in. No cache key is cleared here, so the cached
            // lists are left as they were.
            await _elevChangedPartsAssayDetailRepository.DeleteAsync(elevChangedPartsAssayDetail);
        }

        /// <summary>
        /// Delete all elevChangedPartsAssayDetails
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayDetailsAsync(int elevChangedPartsAssay)
        {
            // Two steps: load every detail whose ElevChangedPartsAssayId equals the given id, then
            // delete that loaded list. The parameter is an assay id, not an entity, so passing 7
            // removes all details of assay 7 and leaves other assays untouched.
            var elevChangedPartsAssayDetails = await _elevChangedPartsAssayDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevChangedPartsAssayId == elevChangedPartsAssay);
            });

            // The list is handed on unchanged, including when the assay has no details and the
            // list is empty.
            await _elevChangedPartsAssayDetailRepository.DeleteAsync(elevChangedPartsAssayDetails);
        }

        /// <summary>
        /// Gets a elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId)
        {
            // The cache-key callback returns default, a null key, so this lookup is given no cache
            // key and reads the row by id through the repository.
            return await _elevChangedPartsAssayDetailRepository.GetByIdAsync(elevChangedPartsAssayDetailId,cache => default);
        }
        /// <summary>
        /// Gets a list of all ElevChangedPartsAssayDetail records
        /// </summary>
        /// <returns> A task that represents the asynchronous operation
        public virtual async Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsAsync()
        {
            // The query is only composed here and stays deferred. It runs only if the cache
            // callback below is invoked. Rows are grouped by assay id, then by DisplayOrder, and
            // Total breaks ties. For example, details (assay 2, order 1), (assay 1, order 3) and
            // (assay 1, order 1) come back as assay 1 order 1, assay 1 order 3, assay 2 order 1.
            var query = from sp in _elevChangedPartsAssayDetailRepository.Table
                        orderby sp.ElevChangedPartsAssayId, sp.DisplayOrder, sp.Total
                        select sp;

            // The key takes no parameters, so every caller shares one cached copy of the whole
            // ordered table.
            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevChangedPartsAssayDetailAllCacheKey), async () =>
            {
                // Runs only on a cache miss and materialises the full table into a list.
                return await query.ToListAsync();
            });
        }

        /// <summary>
        /// Gets a list of all ElevChangedPartsAssayDetails records by ElevChangedPartsAssayId
        /// </summary>
        /// <param name="elevChangedPartsAssayId"></param>
        /// <returns>A task that represents the asynchronous operation
        public virtual async Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(int elevChangedPartsAssayId)
        {
            // The assay id is part of the key, so each assay has its own entry: ids 5 and 6 never
            // share a list.
            var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevChangedPartsAssayDetailByElevChangedPartsAssayCacheKey, elevChangedPartsAssayId);
            return await _staticCacheManager.GetAsync(key, async () =>
            {
                // Filters to the one assay and sorts by DisplayOrder with Total as the
                // tie-breaker. The where written after orderby still filters the same rows,
                // because the whole expression becomes one database query.
                var query = from sp in _elevChangedPartsAssayDetailRepository.Table
                            orderby sp.DisplayOrder, sp.Total
                            where sp.ElevChangedPartsAssayId == elevChangedPartsAssayId
                            select sp;

                // Executes only on a cache miss. An assay with no details yields an empty list,
                // not null.
                return await query.ToListAsync();
            });
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            // Adds the row as given. The per-assay read finds it only through the
            // ElevChangedPartsAssayId value it carries.
            await _elevChangedPartsAssayDetailRepository.InsertAsync(elevChangedPartsAssayDetail);
        }
        /// <summary>
        /// Updates the elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            // Saves the entity's current values. Changing its ElevChangedPartsAssayId moves the
            // row into another assay's result in the per-assay query.
            await _elevChangedPartsAssayDetailRepository.UpdateAsync(elevChangedPartsAssayDetail);
        }
        #endregion
    }
}
