/*
 * Provides create, read, update, delete and paged text search for elev_gen_external_plate rows.
 * All of it goes through one injected repository. The class holds no other state, so calls need no
 * particular order. Writes pass the entity straight through. Reads fetch one row by key or page a
 * query filtered across five text columns.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// ElevGenExternalPlates service
/// </summary>
public class ElevGenExternalPlateService : IElevGenExternalPlateService
{
    #region Fields

    /// <summary>
    /// Repository supplied by the constructor; every method in this class delegates to it.
    /// </summary>
    private readonly IRepository<elev_gen_external_plate> _elevGenExternalPlateRepository;

    #endregion

    #region Ctor

    public ElevGenExternalPlateService(IRepository<elev_gen_external_plate> elevGenExternalPlateRepository)
    {
        _elevGenExternalPlateRepository = elevGenExternalPlateRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a ElevGenExternalPlates
    /// </summary>
    /// <param name="ElevGenExternalPlates">ElevGenExternalPlates</param>
    public virtual async Task DeleteElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate)
    {
        // Passes the entity to the repository unchanged; no lookup or validation happens here
        // first.
        await _elevGenExternalPlateRepository.DeleteAsync(elevGenExternalPlate);
    }
    /// <summary>
    /// Gets all ElevGenExternalPlates
    /// </summary>
    /// <param name="searchText">Search Text</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>ElevGenExternalPlates Name list</returns>
    public virtual async Task<IPagedList<elev_gen_external_plate>>
     GetAllElevGenExternalPlatesAsync(string searchText = null,
     int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The repository applies this lambda and then pages the result; the default pageSize of
        // int.MaxValue makes page 0 hold every row that passes the filter.
        return await _elevGenExternalPlateRepository.GetAllPagedAsync(query =>
        {
            // A null or empty searchText skips filtering. Otherwise a row matches if any of Type,
            // Name, Description, MainStop or OtherStops contains the text. For example, "3"
            // matches a plate whose OtherStops is "1,3,5" even when no other column holds a 3.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Type.Contains(searchText)
                        || pr.Name.Contains(searchText) || pr.Description.Contains(searchText)
                        || pr.MainStop.Contains(searchText) || pr.OtherStops.Contains(searchText));
            return query;
        }, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets a ElevGenExternalPlates
    /// </summary>
    /// <param name="elevGenExternalPlatesId">ElevGenExternalPlates identifier</param>
    /// <returns>ElevGenExternalPlates</returns>
    public virtual async Task<elev_gen_external_plate> GetElevGenExternalPlateByIdAsync(int elevGenExternalPlateId)
    {
        // The cache-key factory returns default, so this method supplies no key of its own and
        // leaves caching to the repository.
        return await _elevGenExternalPlateRepository.GetByIdAsync(elevGenExternalPlateId, cache => default);
    }

    /// <summary>
    /// Inserts a ElevGenExternalPlates
    /// </summary>
    /// <param name="ElevGenExternalPlates">ElevGenExternalPlates</param>
    public virtual async Task InsertElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate)
    {
        // Insert and update both hand the entity to the repository unchanged.
        await _elevGenExternalPlateRepository.InsertAsync(elevGenExternalPlate);
    }

    /// <summary>
    /// Updates the ElevGenExternalPlates
    /// </summary>
    /// <param name="ElevGenExternalPlates">ElevGenExternalPlates</param>
    public virtual async Task UpdateElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate)
    {
        await _elevGenExternalPlateRepository.UpdateAsync(elevGenExternalPlate);
    }

    #endregion
}
