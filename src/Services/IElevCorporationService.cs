/*
 * Declares asynchronous create, read, update and delete operations for elev_corporation records.
 * Reads are by id, by customer id as an IList, or through a paged search with an optional customer
 * filter.
 */
using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevCorporationService
{
    Task DeleteElevCorporationAsync(elev_corporation elevCorporation);

    /// <summary>
    /// customerId defaults to 0 and searchText to null; pageSize int.MaxValue puts every match into
    /// page 0.
    /// </summary>
    Task<IPagedList<elev_corporation>> GetAllElevCorporationsAsync(int customerId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_corporation> GetElevCorporationByIdAsync(int elevCorporationId);

    Task<IList<elev_corporation>> GetElevCorporationsByCustomerIdAsync(int customerId);

    Task InsertElevCorporationAsync(elev_corporation elevCorporation);

    Task UpdateElevCorporationAsync(elev_corporation elevCorporation);
}
