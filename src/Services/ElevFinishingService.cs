/*
 * Stores and fetches finishing records through a single repository, adding an optional substring
 * search with paging on top of plain insert, update, delete and lookup by id. Every method makes
 * one repository call, and the class keeps no state besides that repository.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevFinishing service
    /// </summary>
    public class ElevFinishingService : IElevFinishingService
    {
        #region Fields

        private readonly IRepository<elev_finishing> _elevFinishingRepository;

        #endregion

        #region Ctor
        public ElevFinishingService(IRepository<elev_finishing> elevFinishingRepository)
        {
            _elevFinishingRepository = elevFinishingRepository;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevfinishing
        /// </summary>
        /// <param name="elevFinishing">ElevFinishing</param>
        public virtual async Task DeleteElevFinishingAsync(elev_finishing elevFinishing)
        {
            await _elevFinishingRepository.DeleteAsync(elevFinishing);
        }

        /// <summary>
        /// Gets all elevFinishings
        /// </summary>
        /// <returns>ElevFinishings</returns>
        public virtual async Task<IPagedList<elev_finishing>> GetAllElevFinishingsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // With the defaults pageIndex 0 and pageSize int.MaxValue, the whole filtered set
            // comes back as one page. pageIndex 1 with pageSize 20 would instead return the 21st
            // to 40th records of the filtered set.
            return await _elevFinishingRepository.GetAllPagedAsync(query =>
            {
                // A null or empty search text leaves the query untouched, so every finishing
                // record is paged.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // A record matches if the text appears anywhere in its Name or in its
                    // FullDescription; a hit in either field is enough.
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                pr.FullDescription.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elevFinishing
        /// </summary>
        /// <param name="elevFinishingId">ElevFinishing identifier</param>
        /// <returns>ElevFinishing</returns>
        public virtual async Task<elev_finishing> GetElevFinishingByIdAsync(int elevFinishingId)
        {
            // The cache-key callback returns null, so no cache key is built and this lookup is not
            // served from the static cache.
            return await _elevFinishingRepository.GetByIdAsync(elevFinishingId, cache => null);
        }

        /// <summary>
        /// Inserts a elevFinishing
        /// </summary>
        /// <param name="elevFinishing">ElevFinishing</param>
        public virtual async Task InsertElevFinishingAsync(elev_finishing elevFinishing)
        {
            await _elevFinishingRepository.InsertAsync(elevFinishing);

        }

        /// <summary>
        /// Updates the elevFinishing
        /// </summary>
        /// <param name="elevFinishing">ElevFinishing</param>
        public virtual async Task UpdateElevFinishingAsync(elev_finishing elevFinishing)
        {
            await _elevFinishingRepository.UpdateAsync(elevFinishing);
        }

        #endregion

    }
}
