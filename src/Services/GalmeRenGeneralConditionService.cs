/*
 * Creates, reads, updates and deletes general conditions and, through a second repository, their
 * detail rows, with each method forwarding one entity or id to the matching repository call. The
 * paged listing can filter on a search text, and the two by-id lookups rely on the repositories'
 * default per-entity caching. Nothing here uses the static cache directly, and removing a
 * condition issues no delete for its detail rows; those can be removed by condition id with the
 * bulk delete of the separate detail service.
 */
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// galmeren_generalcondition service
    /// </summary>
    public class GalmeRenGeneralConditionService : IGalmeRenGeneralConditionService
    {
        #region Fields

        /// <summary>
        /// Holds the general condition records themselves.
        /// </summary>
        private readonly IRepository<galmeren_generalcondition> _galmeRenGeneralConditionRepository;
        /// <summary>
        /// Gives this service direct access to detail rows by single entity or id, alongside the
        /// condition records.
        /// </summary>
        private readonly IRepository<galmeren_general_condition_detail> _galmeRenGeneralConditionDetailRepository;

        #endregion

        #region Ctor

        public GalmeRenGeneralConditionService(IRepository<galmeren_generalcondition> galmeRenGeneralConditionRepository, IRepository<galmeren_general_condition_detail> galmeRenGeneralConditionDetailRepository)
        {
            _galmeRenGeneralConditionRepository = galmeRenGeneralConditionRepository;
            _galmeRenGeneralConditionDetailRepository = galmeRenGeneralConditionDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a galmeren_generalcondition
        /// </summary>
        /// <param name="galmeRenGeneralCondition">galmeren_generalcondition</param>
        public virtual async Task DeleteGalmeRenGeneralConditionAsync(galmeren_generalcondition galmeRenGeneralCondition)
        {
            // Only the condition record is deleted by this call; detail rows pointing to it are
            // left for a separate delete.
            await _galmeRenGeneralConditionRepository.DeleteAsync(galmeRenGeneralCondition);
        }

        /// <summary>
        /// Deletes a galmeren_general_condition_detail
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetail">galmeren_general_condition_detail</param>
        public virtual async Task DeleteGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail)
        {
            // Deletes a single detail row, the same operation the detail service also offers.
            await _galmeRenGeneralConditionDetailRepository.DeleteAsync(galmeRenGeneralConditionDetail);
        }

        /// <summary>
        /// Gets all galmeren_generalcondition
        /// </summary>
        public virtual async Task<IPagedList<galmeren_generalcondition>> GetAllGalmeRenGeneralConditionsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The two false flags ask for the page items rather than only a total count and
            // exclude soft-deleted rows where the entity supports them; with the default pageSize
            // of int.MaxValue every match arrives as one page.
            return await _galmeRenGeneralConditionRepository.GetAllPagedAsync(query =>
            {
                // A null or empty searchText returns every condition; otherwise a record matches
                // when the text occurs in either Name or FullDescription, e.g. a term found only
                // in the description still returns that record.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.FullDescription.Contains(searchText));

                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a galmeren_generalcondition 
        /// </summary>
        /// <param name="galmeRenGeneralConditionId">The galmeren_generalcondition identifier</param>
        /// <returns>galmeren_generalcondition</returns>
        public virtual async Task<galmeren_generalcondition> GetGalmeRenGeneralConditionByIdAsync(int galmeRenGeneralConditionId)
        {
            // Returning default from the key selector lets the repository fall back to its
            // standard per-entity cache key, so repeated lookups of one id can be answered from
            // the cache.
            return await _galmeRenGeneralConditionRepository.GetByIdAsync(galmeRenGeneralConditionId, cache => default);
        }

        /// <summary>
        /// Gets a galmeren_general_condition_detail 
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetailId">The galmeren_general_condition_detail identifier</param>
        /// <returns>galmeren_general_condition_detail</returns>
        public virtual async Task<galmeren_general_condition_detail> GetGalmeRenGeneralConditionDetailByIdAsync(int galmeRenGeneralConditionDetailId)
        {
            // Same default per-entity caching, applied to detail rows.
            return await _galmeRenGeneralConditionDetailRepository.GetByIdAsync(galmeRenGeneralConditionDetailId, cache => default);
        }

        /// <summary>
        /// Insert a galmeren_generalcondition
        /// </summary>
        /// <param name="galmeRenGeneralCondition">galmeren_generalcondition</param>
        public virtual async Task InsertGalmeRenGeneralConditionAsync(galmeren_generalcondition galmeRenGeneralCondition)
        {
            // The entity is handed to the repository unchanged; adding a condition creates no
            // detail rows for it.
            await _galmeRenGeneralConditionRepository.InsertAsync(galmeRenGeneralCondition);
        }

        /// <summary>
        /// Insert a galmeren_general_condition_detail
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetail">galmeren_general_condition_detail</param>
        public virtual async Task InsertGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail)
        {
            // Adds one detail row; the row's own GalmeRenGeneralConditionId decides which
            // condition it belongs to.
            await _galmeRenGeneralConditionDetailRepository.InsertAsync(galmeRenGeneralConditionDetail);
        }

        /// <summary>
        /// Updates the galmeren_generalcondition
        /// </summary>
        /// <param name="galmeRenGeneralCondition">galmeren_generalcondition</param>
        public virtual async Task UpdateGalmeRenGeneralConditionAsync(galmeren_generalcondition galmeRenGeneralCondition)
        {
            // Writes the condition record only; its detail rows are saved through their own update
            // method.
            await _galmeRenGeneralConditionRepository.UpdateAsync(galmeRenGeneralCondition);
        }

        /// <summary>
        /// Updates the galmeren_general_condition_detail
        /// </summary>
        /// <param name="galmeRenGeneralConditionDetail">galmeren_general_condition_detail</param>
        public virtual async Task UpdateGalmeRenGeneralConditionDetailAsync(galmeren_general_condition_detail galmeRenGeneralConditionDetail)
        {
            await _galmeRenGeneralConditionDetailRepository.UpdateAsync(galmeRenGeneralConditionDetail);
        }

        #endregion
    }
}
