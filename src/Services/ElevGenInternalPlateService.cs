/*
 * Provides create, read, update, delete and paged text search for elev_gen_internal_plate rows
 * through one injected repository. The class holds no other state, so calls need no set order.
 * Writes pass the entity straight through. Reads fetch one row by key or page a query filtered on
 * Name and Description.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevGenInternalPlateService : IElevGenInternalPlateService
    {
        #region Fields

        /// <summary>
        /// Repository supplied by the constructor; every method in this class delegates to it.
        /// </summary>
        private readonly IRepository<elev_gen_internal_plate> _elevGenInternalPlateRepository;
        #endregion

        #region Ctor

        public ElevGenInternalPlateService(IRepository<elev_gen_internal_plate> elevGenInternalPlateRepository)
        {
            _elevGenInternalPlateRepository = elevGenInternalPlateRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a ElevGenInternalPlate
        /// </summary>
        /// <param name="ElevGenInternalPlate">ElevGenInternalPlate</param>
        public virtual async Task DeleteElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate)
        {
            // The entity goes to the repository unchecked; no lookup happens first.
            await _elevGenInternalPlateRepository.DeleteAsync(elevGenInternalPlate);
        }

        /// <summary>
        /// Gets all ElevGenInternalPlates
        /// </summary>
        /// <param name="searchText">Search Text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevGenInternalPlates Name list</returns>
        public virtual async Task<IPagedList<elev_gen_internal_plate>> GetAllElevGenInternalPlatesAsync(
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The repository runs this lambda and then pages the result; the default pageSize of
            // int.MaxValue puts every matching row on page 0.
            return await _elevGenInternalPlateRepository.GetAllPagedAsync(query =>
            {
                // A null or empty searchText leaves the query unfiltered. Otherwise a row matches
                // when Name or Description contains the text, so "lift" matches a Description of
                // "Main lift panel".
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(rec => rec.Name.Contains(searchText) || rec.Description.Contains(searchText));
                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a ElevGenInternalPlate
        /// </summary>
        /// <param name="elevGenInternalPlatesId">ElevGenInternalPlate identifier</param>
        /// <returns>ElevGenInternalPlate</returns>
        public virtual async Task<elev_gen_internal_plate> GetElevGenInternalPlateByIdAsync(int elevGenInternalPlateId)
        {
            // The cache-key factory returns default, so this method picks no key and leaves
            // caching to the repository.
            return await _elevGenInternalPlateRepository.GetByIdAsync(elevGenInternalPlateId, cache => default);
        }

        /// <summary>
        /// Inserts a ElevGenInternalPlate
        /// </summary>
        /// <param name="ElevGenInternalPlate">ElevGenInternalPlate</param>
        public virtual async Task InsertElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate)
        {
            // Insert and update both hand the entity to the repository unchanged.
            await _elevGenInternalPlateRepository.InsertAsync(elevGenInternalPlate);
        }

        /// <summary>
        /// Updates the ElevGenInternalPlate
        /// </summary>
        /// <param name="ElevGenInternalPlate">ElevGenInternalPlate</param>
        public virtual async Task UpdateElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate)
        {
            await _elevGenInternalPlateRepository.UpdateAsync(elevGenInternalPlate);
        }

        #endregion
    }
}
