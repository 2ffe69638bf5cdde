/*
 * Reads and writes elev_changed_parts_assay_note_detail rows through one repository, and caches
 * the two list reads in the static cache. The full list is keyed once for all callers, and the
 * per-note list is keyed by note id. Each list is built by a deferred query that runs only when
 * its key misses. Single-row reads, inserts, updates and both deletes bypass the cache and call
 * the repository directly, and this class removes no cache entry itself. The bulk delete loads
 * every detail of one note id first, then deletes that loaded list in one repository call.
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
    /// ElevChangedPartsAssayNoteDetail service
    /// </summary>
    public class ElevChangedPartsAssayNoteDetailService : IElevChangedPartsAssayNoteDetailService
    {
        #region Fields

        /// <summary>
        /// Cache that holds the full list and the per-note lists. Keys are prepared from
        /// IxtetiaCacheKeysDefaults for the default cache.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Repository for the note detail rows. It is the only data source this class reads or
        /// writes.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_note_detail> _elevChangedPartsAssayNoteDetailRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected dependencies without calling them, so construction does no database
        /// or cache work.
        /// </summary>
        public ElevChangedPartsAssayNoteDetailService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_changed_parts_assay_note_detail> elevChangedPartsAssayNoteDetailRepository
           )
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _elevChangedPartsAssayNoteDetailRepository = elevChangedPartsAssayNoteDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            // Deletes the single entity given. Cached lists that still contain it are not touched
            // here.
            await _elevChangedPartsAssayNoteDetailRepository.DeleteAsync(elevChangedPartsAssayNoteDetail);
        }

        /// <summary>
        /// Delete all elevChangedPartsAssayNoteDetails
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayNoteDetailsAsync(int elevChangedPartsAssayNote)
        {
            // The argument is a note id, compared with ElevChangedPartsAssayNoteId. All matching
            // rows are fetched before anything is deleted. Passing 3 gathers every detail of note
            // 3 and nothing else.
            var elevChangedPartsAssayNoteDetails = await _elevChangedPartsAssayNoteDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevChangedPartsAssayNoteId == elevChangedPartsAssayNote);
            });

            // Deletes the fetched list as one call, which is an empty list when the note has no
            // details.
            await _elevChangedPartsAssayNoteDetailRepository.DeleteAsync(elevChangedPartsAssayNoteDetails);
        }

        /// <summary>
        /// Gets a elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId)
        {
            // The key callback yields default, a null key, so the row is looked up by id through
            // the repository without a cache key.
            return await _elevChangedPartsAssayNoteDetailRepository.GetByIdAsync(elevChangedPartsAssayNoteDetailId,cache => default);
        }
        /// <summary>
        /// Gets a list of all ElevChangedPartsAssayNoteDetail records
        /// </summary>
        /// <returns> A task that represents the asynchronous operation
        public virtual async Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsAsync()
        {
            // Composed here but deferred until the cache callback runs. Rows are grouped by note
            // id, then by DisplayOrder, with the Note text breaking ties. The text order comes
            // from the database, since the sort runs inside the query. Two details of note 4 that
            // share DisplayOrder 1 are therefore ordered by their Note strings.
            var query = from sp in _elevChangedPartsAssayNoteDetailRepository.Table
                        orderby sp.ElevChangedPartsAssayNoteId, sp.DisplayOrder, sp.Note
                        select sp;

            // One parameterless key, so every caller receives the same cached list of the whole
            // table.
            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevChangedPartsAssayNoteDetailAllCacheKey), async () =>
            {
                // Reached only on a cache miss, and loads every row into memory.
                return await query.ToListAsync();
            });
        }

        /// <summary>
        /// Gets a list of all ElevChangedPartsAssayNoteDetails records by ElevChangedPartsAssayNoteId
        /// </summary>
        /// <param name="elevChangedPartsAssayNoteId"></param>
        /// <returns>A task that represents the asynchronous operation
        public virtual async Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(int elevChangedPartsAssayNoteId)
        {
            // The note id goes into the key, so each note's details are cached separately: note 4
            // and note 9 never share an entry.
            var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevChangedPartsAssayNoteDetailByElevChangedPartsAssayNoteCacheKey, elevChangedPartsAssayNoteId);
            return await _staticCacheManager.GetAsync(key, async () =>
            {
                // Keeps only rows of the requested note, sorted by DisplayOrder and then Note
                // text. Although the where is written after the orderby, both become one database
                // query over the same rows.
                var query = from sp in _elevChangedPartsAssayNoteDetailRepository.Table
                            orderby sp.DisplayOrder, sp.Note
                            where sp.ElevChangedPartsAssayNoteId == elevChangedPartsAssayNoteId
                            select sp;

                // Runs only when the per-note key misses. A note with no details gives an empty
                // list rather than null.
                return await query.ToListAsync();
            });
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            // Inserts the row as given. It appears in a note's per-note result only through its
            // ElevChangedPartsAssayNoteId.
            await _elevChangedPartsAssayNoteDetailRepository.InsertAsync(elevChangedPartsAssayNoteDetail);
        }
        /// <summary>
        /// Updates the elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            // Persists the entity's current values. Editing DisplayOrder or Note changes its
            // position in both ordered lists once they are next rebuilt.
            await _elevChangedPartsAssayNoteDetailRepository.UpdateAsync(elevChangedPartsAssayNoteDetail);
        }
        #endregion
    }
}
