/*
 * Provides create, read, update, delete and paged text search for elev_machine_room_site rows
 * through one injected repository. The class keeps no other state, so call order does not matter.
 * Writes pass the entity straight through. Reads fetch one row by key or page a query filtered on
 * Name and FullDescription.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevMachineRoomSite service
    /// </summary>
    public class ElevMachineRoomSiteService : IElevMachineRoomSiteService
    {
        #region Fields

        /// <summary>
        /// Despite its name, this field holds the repository for elev_machine_room_site rows. Every
        /// method in the class delegates to it.
        /// </summary>
        private readonly IRepository<elev_machine_room_site> _elevMachineRoomSiteService;

        #endregion

        #region Ctor

        public ElevMachineRoomSiteService(IRepository<elev_machine_room_site> elevMachineRoomSiteRepository)
        {
            _elevMachineRoomSiteService = elevMachineRoomSiteRepository;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes a ElevMachineRoomSite
        /// </summary>
        /// <param name="ElevMachineRoomSite">ElevMachineRoomSite</param>
        public virtual async Task DeleteElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite)
        {
            // Passes the entity to the repository; nothing here validates it or touches related
            // rows.
            await _elevMachineRoomSiteService.DeleteAsync(elevMachineRoomSite);
        }

        /// <summary>
        /// Gets all ElevMachineRoomSites
        /// </summary>
        /// <param name="customerId">Customer Id<</param>
        /// <param name="searchText">Search Text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevMachineRoomSites Name list</returns>
        public virtual async Task<IPagedList<elev_machine_room_site>>
            GetAllElevMachineRoomSitesAsync(int customerId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The repository applies this lambda and then pages. With the defaults pageIndex 0 and
            // pageSize int.MaxValue, page 0 holds every matching row. Only searchText shapes the
            // query.
            return await _elevMachineRoomSiteService.GetAllPagedAsync(query =>
            {
                // A null or empty searchText skips filtering. Otherwise a row matches when Name or
                // FullDescription contains the text, so "roof" matches a FullDescription of
                // "Machine room on roof level".
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText)
                        || pr.FullDescription.Contains(searchText));
                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a ElevMachineRoomSite
        /// </summary>
        /// <param name="elevMachineRoomSitesId">ElevMachineRoomSite identifier</param>
        /// <returns>ElevMachineRoomSite</returns>
        public virtual async Task<elev_machine_room_site> GetElevMachineRoomSiteByIdAsync(int elevMachineRoomSiteId)
        {
            // The cache-key factory returns default, so this method supplies no key and the
            // repository decides how the lookup is cached.
            return await _elevMachineRoomSiteService.GetByIdAsync(elevMachineRoomSiteId, cache => default);
        }

        /// <summary>
        /// Inserts a ElevMachineRoomSite
        /// </summary>
        /// <param name="ElevMachineRoomSite">ElevMachineRoomSite</param>
        public virtual async Task InsertElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite)
        {
            // Insert hands the new entity to the repository unchanged.
            await _elevMachineRoomSiteService.InsertAsync(elevMachineRoomSite);
        }

        /// <summary>
        /// Updates the ElevMachineRoomSite
        /// </summary>
        /// <param name="ElevMachineRoomSite">ElevMachineRoomSite</param>
        public virtual async Task UpdateElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite)
        {
            // Update hands the entity to the repository unchanged.
            await _elevMachineRoomSiteService.UpdateAsync(elevMachineRoomSite);
        }

        #endregion
    }
}
