using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevMachineType service
    /// </summary>
    public class ElevMachineTypeService : IElevMachineTypeService
    {
        #region Fields

        /// <summary>
        /// The only data source for this service; every method goes straight to this repository, so
        /// no caching or events are added here.
        /// </summary>
        private readonly IRepository<elev_machine_type> _elevMachineTypeRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Constructed by dependency injection; the repository is stored as given and never
        /// replaced.
        /// </summary>
        public ElevMachineTypeService(
                IRepository<elev_machine_type> elevMachineTypeRepository
            )
        {
            _elevMachineTypeRepository = elevMachineTypeRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevMachineType.
        /// </summary>
        /// <param name="elevMachineType">The elevMachineType.</param>
        public virtual async Task DeleteElevMachineTypeAsync(elev_machine_type elevMachineType)
        {
            // Delete The elev_machine_type In Database
            await _elevMachineTypeRepository.DeleteAsync(elevMachineType);
        }

        /// <summary>
        /// Gets all ElevMachineTypes.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="pageIndex">The page index.</param>
        /// <param name="pageSize">The page size.</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<IPagedList<elev_machine_type>> GetAllElevMachineTypesAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Get all elev_machine_type
            return await _elevMachineTypeRepository.GetAllPagedAsync(query =>
            {
                // If not null or empty
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                        pr.Description.Contains(searchText)
                        );

                // With null or empty searchText no filter is added, so every machine type comes
                // back, paged by pageIndex and pageSize.
                return query;
            },
            pageIndex,
            pageSize,
            false,
            false);
        }

        /// <summary>
        /// Gets a ElevMachineType by ElevMachineType identifier.
        /// </summary>
        /// <param name="elevMachineTypeId">The elevMachineType identifier.</param>
        /// <returns></returns>
        public virtual async Task<elev_machine_type> GetElevMachineTypeByIdAsync(int elevMachineTypeId)
        {
            // The cache key function returns null, so this lookup is not served from the static
            // cache and reads the row each call.
            return await _elevMachineTypeRepository.GetByIdAsync(elevMachineTypeId, cache => null);
        }

        /// <summary>
        /// Inserts a elevMachineType.
        /// </summary>
        /// <param name="elevMachineType">The elevMachineType.</param>
        public virtual async Task InsertElevMachineTypeAsync(elev_machine_type elevMachineType)
        {
            // Insert The elev_machine_type In Database
            await _elevMachineTypeRepository.InsertAsync(elevMachineType);
        }

        /// <summary>
        /// Updates the elevMachineType.
        /// </summary>
        /// <param name="elevMachineType">The elevMachineType.</param>
        public virtual async Task UpdateElevMachineTypeAsync(elev_machine_type elevMachineType)
        {
            // Update The elev_machine_type In Database
            await _elevMachineTypeRepository.UpdateAsync(elevMachineType);
        }

        #endregion
    }
}
