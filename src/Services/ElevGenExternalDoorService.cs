/*
 * Provides create, read, update, delete and paged text search for elev_gen_external_door rows.
 * Each call is handed to a single injected repository. The class keeps no other state, so its
 * methods can be called in any order. Writes pass the entity straight through. Reads either fetch
 * one row by key or page a query that may be filtered.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// ElevGenExternalDoors service
/// </summary>
public class ElevGenExternalDoorService : IElevGenExternalDoorService
{
    #region Fields

    /// <summary>
    /// Repository supplied by the constructor; every method in this class goes through it, so it
    /// alone decides how rows are stored and read.
    /// </summary>
    private readonly IRepository<elev_gen_external_door> _elevGenExternalDoorRepository;

    #endregion

    #region Ctor

    public ElevGenExternalDoorService(IRepository<elev_gen_external_door> elevGenExternalDoorRepository)
    {
        _elevGenExternalDoorRepository = elevGenExternalDoorRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a ElevGenExternalDoors
    /// </summary>
    /// <param name="ElevGenExternalDoors">ElevGenExternalDoors</param>
    public virtual async Task DeleteElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor)
    {
        // The entity goes to the repository unchecked; nothing here validates it or removes
        // related rows first.
        await _elevGenExternalDoorRepository.DeleteAsync(elevGenExternalDoor);
    }
    /// <summary>
    /// Gets all ElevGenExternalDoors
    /// </summary>
    /// <param name="searchText">Search Text</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>ElevGenExternalDoors Name list</returns>
    public virtual async Task<IPagedList<elev_gen_external_door>>
     GetAllElevGenExternalDoorsAsync(string searchText = null,
     int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The lambda shapes the query before the repository pages it; with the defaults pageIndex
        // 0 and pageSize int.MaxValue, the single page holds every matching row.
        return await _elevGenExternalDoorRepository.GetAllPagedAsync(query =>
        {
            // A null or empty searchText leaves the query unfiltered; otherwise a row matches when
            // BuildOf, Name or Description contains the text, so "A2" matches a Name of "Door A2".
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.BuildOf.Contains(searchText)
                        || pr.Name.Contains(searchText) || pr.Description.Contains(searchText));
            return query;
        }, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets a ElevGenExternalDoors
    /// </summary>
    /// <param name="elevGenExternalDoorsId">ElevGenExternalDoors identifier</param>
    /// <returns>ElevGenExternalDoors</returns>
    public virtual async Task<elev_gen_external_door> GetElevGenExternalDoorByIdAsync(int elevGenExternalDoorId)
    {
        // The cache-key factory returns default instead of building a key, which leaves the
        // caching choice for this lookup to the repository.
        return await _elevGenExternalDoorRepository.GetByIdAsync(elevGenExternalDoorId, cache => default);
    }

    /// <summary>
    /// Inserts a ElevGenExternalDoors
    /// </summary>
    /// <param name="ElevGenExternalDoors">ElevGenExternalDoors</param>
    public virtual async Task InsertElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor)
    {
        await _elevGenExternalDoorRepository.InsertAsync(elevGenExternalDoor);
    }

    /// <summary>
    /// Updates the ElevGenExternalDoors
    /// </summary>
    /// <param name="ElevGenExternalDoors">ElevGenExternalDoors</param>
    public virtual async Task UpdateElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor)
    {
        await _elevGenExternalDoorRepository.UpdateAsync(elevGenExternalDoor);
    }

    #endregion
}
