using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Data;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Elev Stop Reson service
    /// </summary>
    public class ElevStopResonService : IElevStopResonService
    {
        #region Fields

        private readonly IRepository<elev_stop_reason> _elevStopResonRepository;
        #endregion

        #region Ctor

        public ElevStopResonService(IRepository<elev_stop_reason> elevStopResonRepository
       )
        {
            _elevStopResonRepository = elevStopResonRepository;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Deletes a elev stop reson
        /// </summary>
        /// <param name="elevStopReson">Reson</param>
        public virtual async Task DeleteElevStopResonAsync( elev_stop_reason elevStopReson)
        {
            
            await _elevStopResonRepository.DeleteAsync(elevStopReson);
        }




        /// <summary>
        /// Gets elev stop resons
        /// </summary>
        /// <param name="searchText">Search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>resons</returns>
        public virtual async Task<IPagedList<elev_stop_reason>> GetAllElevStopResonsAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // With no search text, every stop reason is returned in database order, because no
            // ordering is applied before paging. The two false arguments turn off total counting
            // and deleted-record filtering.
            return await _elevStopResonRepository.GetAllPagedAsync(query =>
            {

                // Name and the full description column are both searched; a match in either column
                // includes the record.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                    pr.FullDesription.Contains(searchText));

                return query;
            }, pageIndex, pageSize, false, false);
        }


        /// <summary>
        /// Gets a elev stop reson by id
        /// </summary>
        /// <param name="elevStopResonId">elev stop reson</param>
        public virtual async Task<elev_stop_reason> GetElevStopResonByIdAsync(int elevStopResonId)
        {
            // Passing a key factory that returns default bypasses caching, so edits are visible
            // immediately on the next read.
            return await _elevStopResonRepository.GetByIdAsync(elevStopResonId, cache => default);
        }

        /// <summary>
        /// Inserts a elev stop reson
        /// </summary>
        /// <param name="elevStopReson">elev stop reson</param>

        public virtual async Task InsertElevStopResonAsync(elev_stop_reason elevStopReson)
        {
            
            await _elevStopResonRepository.InsertAsync(elevStopReson);
        }

        /// <summary>
        /// Updates the elev stop reson
        /// </summary>
        /// <param name="elevStopReson">elev stop reson</param>

        public virtual async Task UpdateElevStopResonAsync( elev_stop_reason elevStopReson)
        {
            
            await _elevStopResonRepository.UpdateAsync(elevStopReson);
        }


        #endregion
    }
}
