/*
 * Declares the delete, insert, update, lookup by id and paged text search operations for
 * elev_build_type records.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevBuildTypeService
    {
        Task DeleteElevBuildTypeAsync(Domain.elev_build_type elevBuildType);

        /// <summary>
        /// With the defaults, page 0 and a page size of int.MaxValue put every matching row on one
        /// page.
        /// </summary>
        Task<IPagedList<Domain.elev_build_type>> GetAllElevBuildTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<Domain.elev_build_type> GetElevBuildTypeByIdAsync(int elevBuildTypeId);

        Task InsertElevBuildTypeAsync(Domain.elev_build_type elevBuildType);

        Task UpdateElevBuildTypeAsync(Domain.elev_build_type elevBuildType);
    }
}
