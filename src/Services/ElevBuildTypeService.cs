/*
 * Wraps the nopCommerce repository for elev_build_type so callers can insert, update, delete,
 * fetch by id and list build types. Each method is a single awaited repository call, and the class
 * holds no state beyond that repository.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevBuildTypeService : IElevBuildTypeService
    {
        #region Fields

        private readonly IRepository<Domain.elev_build_type> _elevBuildTypeRepository;

        #endregion

        #region Ctor

        public ElevBuildTypeService(IRepository<Domain.elev_build_type> elevBuildTypeRepository)
        {
            _elevBuildTypeRepository = elevBuildTypeRepository;
        }

        #endregion

        #region Methods
        public virtual async Task DeleteElevBuildTypeAsync(Domain.elev_build_type elevBuildType)
        {
            await _elevBuildTypeRepository.DeleteAsync(elevBuildType);
        }

        public virtual async Task<IPagedList<Domain.elev_build_type>> GetAllElevBuildTypesAsync(
               string searchText = null,
               int pageIndex = 0,
               int pageSize = int.MaxValue)
        {
            return await _elevBuildTypeRepository.GetAllPagedAsync(query =>
            {               
                // A null or empty searchText leaves the query unfiltered; otherwise a row matches
                // when its Name or FullDescription contains the text. With the default paging,
                // every matching row comes back in one page.
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.FullDescription.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<Domain.elev_build_type> GetElevBuildTypeByIdAsync(int elevBuildTypeId)
        {
            // The cache-key callback returns default, so no explicit cache key is supplied for
            // this lookup.
            return await _elevBuildTypeRepository.GetByIdAsync(elevBuildTypeId, cache => default);
        }

        public virtual async Task InsertElevBuildTypeAsync(Domain.elev_build_type elevBuildType)
        {
            await _elevBuildTypeRepository.InsertAsync(elevBuildType);
        }

        public virtual async Task UpdateElevBuildTypeAsync(Domain.elev_build_type elevBuildType)
        {
            await _elevBuildTypeRepository.UpdateAsync(elevBuildType);
        }

        #endregion
    }
}
