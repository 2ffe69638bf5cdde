using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// Elev Corporation service
/// </summary>
public class ElevCorporationService : IElevCorporationService
{
    #region Fields

    /// <summary>
    /// Despite its name, this field holds the corporation repository, not a service.
    /// </summary>
    private readonly IRepository<elev_corporation> _elevCorporationService;

    #endregion

    #region Ctor

    public ElevCorporationService(IRepository<elev_corporation> elevCorporationRepository)
    {
        _elevCorporationService = elevCorporationRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a Elev Corporation
    /// </summary>
    /// <param name="elevCorporation">Elev Corporation</param>
    public virtual async Task DeleteElevCorporationAsync(elev_corporation elevCorporation)
    {
        await _elevCorporationService.DeleteAsync(elevCorporation);
    }

    /// <summary>
    /// Gets all the Elev Corporation
    /// </summary>
    /// <returns>List all elev corporations</returns>
    public virtual async Task<IPagedList<elev_corporation>> GetAllElevCorporationsAsync(
        int customerId = 0,
        string searchText = null,
        int pageIndex = 0,
        int pageSize = int.MaxValue)
    {
        // The two trailing false arguments are passed through to the repository's paged query
        // unchanged. The default page size of int.MaxValue returns every match on one page.
        return await _elevCorporationService.GetAllPagedAsync(query =>
        {
            // Zero or a negative id means no customer filter, so all customers' corporations are
            // returned.
            if (customerId > 0)
                query = query.Where(pr => pr.CustomerId == customerId);

            // Null and empty text both skip the search. A match in either the name or the full
            // description is enough.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Name.Contains(searchText) || pr.FullDecription.Contains(searchText));

            return query;
        }, pageIndex, pageSize, false, false);
    }

    /// <summary>
    /// Get elev corporation by the Id.
    /// </summary>
    /// <param name="elevCorporationId">Id Corporation</param>
    /// <returns>Return elev corporation</returns>
    public virtual async Task<elev_corporation> GetElevCorporationByIdAsync(int elevCorporationId)
    {
        // The cache-key delegate returns default, so no cache key is supplied for this lookup.
        return await _elevCorporationService.GetByIdAsync(elevCorporationId, cache => default);
    }

    /// <summary>
    /// Gets all the Elev Corporation by CustomerId
    /// </summary>
    /// <param name="customerId">The customer identifier.</param>
    /// <returns>List all elev corporations</returns>
    public virtual async Task<IList<elev_corporation>> GetElevCorporationsByCustomerIdAsync(int customerId)
    {
        // The null and false arguments are passed through to the repository unchanged. Unlike the
        // paged list, a customerId of zero is still used as a filter here.
        return await _elevCorporationService.GetAllAsync(query =>
        {
            return query.Where(sr => sr.CustomerId == customerId);
        }, null, false);
    }

    /// <summary>
    /// Insert elev corporation.
    /// </summary>
    /// <param name="elevCorporation">The elev corporation.</param>
    public virtual async Task InsertElevCorporationAsync(elev_corporation elevCorporation)
    {
        await _elevCorporationService.InsertAsync(elevCorporation);
    }

    /// <summary>
    /// Update elev corporation.
    /// </summary>
    /// <param name="elevCorporation">The elev corporation.</param>
    public virtual async Task UpdateElevCorporationAsync(elev_corporation elevCorporation)
    {
        await _elevCorporationService.UpdateAsync(elevCorporation);
    }

    #endregion
}
