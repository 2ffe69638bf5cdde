using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Data service for elevator types; each call goes straight to the repository with no extra
    /// checks.
    /// </summary>
    public class ElevTypeService : IElevTypeService
    {
        #region Fields

        private readonly IRepository<elev_type> _elevTypeRepository;

        #endregion

        #region Ctor

        public ElevTypeService(IRepository<elev_type> elevTypeRepository)
        {
            _elevTypeRepository = elevTypeRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a entry
        /// </summary>
        /// <param name="elevType">The elevator type</param>
        public virtual async Task DeleteElevTypeAsync(elev_type elevType)
        {
            await _elevTypeRepository.DeleteAsync(elevType);
        }

        /// <summary>
        /// Gets all entry
        /// </summary>
        /// <param name="searchText">Search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Elevator types</returns>
        public virtual async Task<IPagedList<elev_type>> GetAllElevTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The last two arguments are the repository's getOnlyTotalCount and includeDeleted
            // flags, so a full page is loaded and soft-deleted rows are left out.
            return await _elevTypeRepository.GetAllPagedAsync(query =>
            {
                //filter by searchText
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Matches a substring in either the name or the full description; an empty or
                    // null search text adds no filter.
                    query = query
                        .Where(pr => pr.Name.Contains(searchText) || pr.FullDescription.Contains(searchText));
                }
                // No ordering is applied, so page contents follow whatever order the database
                // returns.
                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a entry
        /// </summary>
        /// <param name="elevTypeId">The elevator type identifier</param>
        /// <returns>Elevator type</returns>
        public virtual async Task<elev_type> GetElevTypeByIdAsync(int elevTypeId)
        {
            // The cache key factory returns null, so each lookup reads the database instead of a
            // cached entry.
            return await _elevTypeRepository.GetByIdAsync(elevTypeId, cache => null);
        }

        /// <summary>
        /// Inserts a entry
        /// </summary>
        /// <param name="elevType">Elevator type</param>
        public virtual async Task InsertElevTypeAsync(elev_type elevType)
        {
            await _elevTypeRepository.InsertAsync(elevType);
        }

        /// <summary>
        /// Updates the entry
        /// </summary>
        /// <param name="elevType">The elevator type</param>
        public virtual async Task UpdateElevTypeAsync(elev_type elevType)
        {
            await _elevTypeRepository.UpdateAsync(elevType);
        }

        #endregion
    }
}
