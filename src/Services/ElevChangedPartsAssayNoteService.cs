/*
 * Reads and writes assay notes and their detail rows through two repositories, with no caching.
 * The note list is filtered by text inside a callback and then paged by the repository. Note and
 * detail operations are independent: deleting a note removes only the note row here, and its
 * details keyed by ElevChangedPartsAssayNoteId are left in place. The detail methods act on the
 * same entity type as the note-detail service, but they reach the repository directly.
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
using System.Linq;
using System.Security.AccessControl;
using System.Security.Claims;
using System.Threading.Tasks;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevChangedPartsAssayNote service
    /// </summary>
    public class ElevChangedPartsAssayNoteService : IElevChangedPartsAssayNoteService
    {
        #region Fields

        /// <summary>
        /// Repository for the note rows themselves.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_note> _elevChangedPartsAssayNoteRepository;
        /// <summary>
        /// Repository for detail rows. It is used only by the single-row detail methods below.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_note_detail> _elevChangedPartsAssayNoteDetailRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Keeps both repositories for later calls and does no work at construction time.
        /// </summary>
        public ElevChangedPartsAssayNoteService(IRepository<elev_changed_parts_assay_note> elevChangedPartsAssayNoteRepository,
            IRepository<elev_changed_parts_assay_note_detail> elevChangedPartsAssayNoteDetailRepository)
        {
            _elevChangedPartsAssayNoteRepository = elevChangedPartsAssayNoteRepository;
            _elevChangedPartsAssayNoteDetailRepository = elevChangedPartsAssayNoteDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevChangedPartsAssayNote
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote)
        {
            // Deletes only the note entity. Any detail rows pointing at its id stay, because no
            // detail lookup happens here.
            await _elevChangedPartsAssayNoteRepository.DeleteAsync(elevChangedPartsAssayNote);
        }

        /// <summary>
        /// Deletes a elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            // Deletes the one detail entity passed in, independently of its note.
            await _elevChangedPartsAssayNoteDetailRepository.DeleteAsync(elevChangedPartsAssayNoteDetail);
        }

        /// <summary>
        /// Gets all elevChangedPartsAssayNote
        /// </summary>
        /// <param name="searchText">Filter by note text</param>
        /// <returns>A task that represents the asynchronous operation
        public virtual async Task<IPagedList<elev_changed_parts_assay_note>> GetAllElevChangedPartsAssayNotesAsync(
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The callback shapes the query before the repository applies paging. pageIndex is
            // zero-based, so pageIndex 2 with pageSize 10 returns rows 21 to 30 of the filtered
            // set. With the defaults, index 0 and size int.MaxValue, every matching row arrives in
            // one page.
            var query = await _elevChangedPartsAssayNoteRepository.GetAllPagedAsync(query =>
            {
                // A null or empty searchText adds no filter. Otherwise only notes whose Note
                // contains the text are kept, with matching done by the database.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Note.Contains(searchText));
                // This method adds no ordering of its own, so page contents follow the order the
                // query yields.
                return query;
            }, pageIndex, pageSize);

            // Returns the paged list, which also carries the paging totals.
            return query;
        }

        /// <summary>
        /// Gets a elevChangedPartsAssayNote
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_note> GetElevChangedPartsAssayNoteByIdAsync(int elevChangedPartsAssayNoteId)
        {
            // The key callback returns default, a null key, so the note is read by id without a
            // cache key.
            return await _elevChangedPartsAssayNoteRepository.GetByIdAsync(elevChangedPartsAssayNoteId, cache => default);
        }
        /// <summary>
        /// Gets a elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId)
        {
            // Reads a detail by id in the same way, with a null cache key.
            return await _elevChangedPartsAssayNoteDetailRepository.GetByIdAsync(elevChangedPartsAssayNoteDetailId, cache => default);
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssayNote
        /// </summary>
        public virtual async Task InsertElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote)
        {
            // Inserts the note as given. Its details must be inserted separately with their
            // ElevChangedPartsAssayNoteId set to this note's id.
            await _elevChangedPartsAssayNoteRepository.InsertAsync(elevChangedPartsAssayNote);
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            // Inserts one detail row. Nothing here checks that the referenced note exists.
            await _elevChangedPartsAssayNoteDetailRepository.InsertAsync(elevChangedPartsAssayNoteDetail);
        }
        /// <summary>
        /// Updates the elevChangedPartsAssayNote
        /// </summary>
        public virtual async Task UpdateElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote)
        {
            // Saves the note's current field values only. Its detail rows are not rewritten.
            await _elevChangedPartsAssayNoteRepository.UpdateAsync(elevChangedPartsAssayNote);
        }
        /// <summary>
        /// Updates the elevChangedPartsAssayNoteDetail
        /// </summary>
        public virtual async Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            // Saves one detail row's current values.
            await _elevChangedPartsAssayNoteDetailRepository.UpdateAsync(elevChangedPartsAssayNoteDetail);
        }
        #endregion
    }
}
