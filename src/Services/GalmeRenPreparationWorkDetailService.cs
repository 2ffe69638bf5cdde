/*
 * Reads and writes galmeren_preparationwork_detail rows, which belong to a preparation work
 * through GalmeRenPreparationWorkId. The two list reads go through the static cache: one key holds
 * every detail row, and another is built per work id. Single-row lookup, insert, update and delete
 * go straight to the repository, and a bulk delete removes all details of one work.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenPreparationWorkDetailService : IGalmeRenPreparationWorkDetailService
    {
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        private readonly IRepository<galmeren_preparationwork_detail> _galmeRenPreparationWorkDetailRepository;

        public GalmeRenPreparationWorkDetailService(IStaticCacheManager staticCacheManager, 
            ILocalizationService localizationService, IRepository<galmeren_preparationwork_detail> galmeRenPreparationWorkDetailRepository)
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _galmeRenPreparationWorkDetailRepository = galmeRenPreparationWorkDetailRepository;
        }

        public virtual async Task DeleteGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail)
        {
            await _galmeRenPreparationWorkDetailRepository.DeleteAsync(galmeRenPreparationWorkDetail);
        }

        /// <summary>
        /// The argument is a work id, not a detail id. The method loads every detail whose
        /// GalmeRenPreparationWorkId equals it, then passes that list to the repository's
        /// collection delete in one call.
        /// </summary>
        public virtual async Task DeleteGalmeRenPreparationWorkDetailsAsync(int galmeRenPreparationWork)
        {
            var details = await _galmeRenPreparationWorkDetailRepository.GetAllAsync(query => 
            { 
                return query.Where(sr => sr.GalmeRenPreparationWorkId == galmeRenPreparationWork );
            });
            await _galmeRenPreparationWorkDetailRepository.DeleteAsync(details);
        }

        public virtual async Task<galmeren_preparationwork_detail> GetGalmeRenPreparationWorkDetailByIdAsync(int galmeRenPreparationWorkDetailId)
        {
            return await _galmeRenPreparationWorkDetailRepository.GetByIdAsync(galmeRenPreparationWorkDetailId, cache => default);
        }

        public virtual async Task<IList<galmeren_preparationwork_detail>> GetGalmeRenPreparationWorkDetailsAsync()
        {
            // The query is only composed here and runs inside the cache factory, so the database
            // is hit only when the key is not already cached. Rows are grouped by work id, then
            // sorted by DisplayOrder and PreprationWork within each work.
            var query = from sp in _galmeRenPreparationWorkDetailRepository.Table
                orderby sp.GalmeRenPreparationWorkId, sp.DisplayOrder, sp.PreprationWork
                select sp;

            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenPreparationWorkDetailAllCacheKey), async () => await query.ToListAsync());
        }

        public virtual async Task<IList<galmeren_preparationwork_detail>> GetGalmeRenPreparationWorkDetailsByGalmeRenPreparationWorkIdAsync(int galmeRenPreparationWorkId)
        {
            // The work id is part of the key, so each work's details are cached under their own
            // entry; work 5 and work 6 never share a result.
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenPreparationWorkDetailByGalmeRenPreparationWorkCacheKey, galmeRenPreparationWorkId);
            
            return await _staticCacheManager.GetAsync(cacheKey, async () =>
            {
                // Ordering before filtering gives the same rows as the reverse order: only the
                // requested work's details, sorted by DisplayOrder and then PreprationWork.
                return await _galmeRenPreparationWorkDetailRepository.Table
                            .OrderBy(sp => sp.DisplayOrder).ThenBy(sp => sp.PreprationWork)
                            .Where(sp => sp.GalmeRenPreparationWorkId == galmeRenPreparationWorkId).ToListAsync();             
            });
        }

        public virtual async Task InsertGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail)
        {
            await _galmeRenPreparationWorkDetailRepository.InsertAsync(galmeRenPreparationWorkDetail);
        }

        public virtual async Task UpdateGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail)
        {
            await _galmeRenPreparationWorkDetailRepository.UpdateAsync(galmeRenPreparationWorkDetail);
        }
    }
}
