/*
 * Declares CRUD and a paged text search for elev_type records.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevTypeService
    {
        Task DeleteElevTypeAsync(elev_type elevType);

        /// <summary>
        /// Defaults ask for page 0 sized int.MaxValue, with null search text.
        /// </summary>
        Task<IPagedList<elev_type>> GetAllElevTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_type> GetElevTypeByIdAsync(int elevTypeId);

        Task InsertElevTypeAsync(elev_type elevType);

        Task UpdateElevTypeAsync(elev_type elevType);
    }
}
