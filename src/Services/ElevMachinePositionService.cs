/*
 * Provides create, read, update, delete and paged text search for elev_machine_position rows
 * through one injected repository. The class holds no other state, so its methods can be called in
 * any order. Writes pass the entity straight through. Reads fetch one row by key or page a query
 * filtered on Name and FullDescription.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevMachinePosition service
    /// </summary>
    public class ElevMachinePositionService : IElevMachinePositionService
    {
        #region Fields

        /// <summary>
        /// Despite its name, this field holds the repository for elev_machine_position rows. Every
        /// method in the class delegates to it.
        /// </summary>
        private readonly IRepository<elev_machine_position> _elevMachinePositionService;

        #endregion

        #region Ctor

        public ElevMachinePositionService(IRepository<elev_machine_position> elevMachinePositionRepository)
        {
            _elevMachinePositionService = elevMachinePositionRepository;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes a ElevMachinePosition
        /// </summary>
        /// <param name="ElevMachinePosition">ElevMachinePosition</param>
        public virtual async Task DeleteElevMachinePositionAsync(elev_machine_position elevMachinePosition)
        {
            // Passes the entity to the repository; nothing here checks it first or removes related
            // rows.
            await _elevMachinePositionService.DeleteAsync(elevMachinePosition);
        }

        /// <summary>
        /// Gets all ElevMachinePositions
        /// </summary>
        /// <param name="customerId">Customer Id<</param>
        /// <param name="searchText">Search Text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevMachinePositions Name list</returns>
        public virtual async Task<IPagedList<elev_machine_position>>
            GetAllElevMachinePositionsAsync(int customerId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The repository applies this lambda and then pages. With pageIndex 0 and pageSize
            // int.MaxValue, a single page holds every matching row. Only searchText shapes the
            // query.
            return await _elevMachinePositionService.GetAllPagedAsync(query =>
            {
                // A null or empty searchText leaves the query unfiltered. Otherwise a row matches
                // when Name or FullDescription contains the text; this class searches
                // FullDescription rather than a Description column.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText)
                        || pr.FullDescription.Contains(searchText));
                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a ElevMachinePosition
        /// </summary>
        /// <param name="elevMachinePositionsId">ElevMachinePosition identifier</param>
        /// <returns>ElevMachinePosition</returns>
        public virtual async Task<elev_machine_position> GetElevMachinePositionByIdAsync(int elevMachinePositionId)
        {
            // The cache-key factory returns default, so no key is chosen here and caching is left
            // to the repository.
            return await _elevMachinePositionService.GetByIdAsync(elevMachinePositionId, cache => default);
        }

        /// <summary>
        /// Inserts a ElevMachinePosition
        /// </summary>
        /// <param name="ElevMachinePosition">ElevMachinePosition</param>
        public virtual async Task InsertElevMachinePositionAsync(elev_machine_position elevMachinePosition)
        {
            // Insert hands the new entity to the repository unchanged.
            await _elevMachinePositionService.InsertAsync(elevMachinePosition);
        }

        /// <summary>
        /// Updates the ElevMachinePosition
        /// </summary>
        /// <param name="ElevMachinePosition">ElevMachinePosition</param>
        public virtual async Task UpdateElevMachinePositionAsync(elev_machine_position elevMachinePosition)
        {
            // Update hands the entity to the repository unchanged.
            await _elevMachinePositionService.UpdateAsync(elevMachinePosition);
        }

        #endregion
    }
}
