/*
 * Creates, reads, updates, deletes and searches elev_manufacture_of records through a single
 * repository. Every method passes straight through to it, and the paged search filters on name or
 * full description before paging.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevManufactureOfService
    /// </summary>
    public class ElevManufactureOfService : IElevManufactureOfService
    {
        #region Fields

        /// <summary>
        /// The only dependency; no caching or other lookups are involved.
        /// </summary>
        private readonly IRepository<elev_manufacture_of> _elevManufactureOfRepository;
        #endregion Fields

        #region Ctor

        public ElevManufactureOfService(IRepository<elev_manufacture_of> elevManufactureOfRepository)
        {
            _elevManufactureOfRepository = elevManufactureOfRepository;
        }

        #endregion Ctor

        #region Methods

        /// <summary>
        /// Deletes a ElevManufactureOf
        /// </summary>
        /// <param name="elevManufactureOf">ElevManufactureOf</param>
        public virtual async Task DeleteElevManufactureOfAsync(elev_manufacture_of elevManufactureOf)
        {
            // The entity is handed to the repository unchanged.
            await _elevManufactureOfRepository.DeleteAsync(elevManufactureOf);
        }

        /// <summary>
        /// Gets all ElevManufactureOfs
        /// </summary>
        /// <returns>ElevManufactureOfs</returns>
        public virtual async Task<IPagedList<elev_manufacture_of>> GetAllElevManufactureOfsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevManufactureOfRepository.GetAllPagedAsync(query =>
            {
                // Null or empty search text leaves the query unfiltered, so every record is paged.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // A row matches when either field contains the text; for example "steel"
                    // matches a row whose name lacks it but whose full description has it.
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.FullDescription.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a ElevManufactureOf
        /// </summary>
        /// <param name="elevManufactureOfId">elevManufactureOf identifier</param>
        /// <returns>ElevManufactureOf</returns>
        public virtual async Task<elev_manufacture_of> GetElevManufactureOfByIdAsync(int elevManufactureOfId)
        {
            // The lambda's result is passed to the repository as its cache key selector.
            return await _elevManufactureOfRepository.GetByIdAsync(elevManufactureOfId, cache => default);
        }


        /// <summary>
        /// Inserts a ElevManufactureOf
        /// </summary>
        /// <param name="elevManufactureOf">ElevManufactureOf</param>
        public virtual async Task InsertElevManufactureOfAsync(elev_manufacture_of elevManufactureOf)
        {
            // The record goes to the repository as given, with no checks beforehand.
            await _elevManufactureOfRepository.InsertAsync(elevManufactureOf);
        }



        /// <summary>
        /// Updates the ElevManufactureOf
        /// </summary>
        /// <param name="elevManufactureOf">ElevManufactureOf</param>
        public virtual async Task UpdateElevManufactureOfAsync(elev_manufacture_of elevManufactureOf)
        {
            // Writes the entity's current field values through the repository.
            await _elevManufactureOfRepository.UpdateAsync(elevManufactureOf);
        }
        #endregion Methods
    }
}
