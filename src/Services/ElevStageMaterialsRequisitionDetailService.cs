/*
 * Reads and writes materials requisition detail rows through one repository, and keeps the two
 * list queries in the static cache. Single-row lookups, the product existence check and all writes
 * go straight to the repository. The full list sits under one fixed key, while the per-requisition
 * list uses a key built from the requisition identifier, so each requisition gets its own entry.
 * Deleting by requisition first loads the matching rows and then hands them to the repository in
 * one call. The product check is the only synchronous member.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// elev_stage_materials_requisition detail service
    /// </summary>
    public class ElevStageMaterialsRequisitionDetailService : IElevStageMaterialsRequisitionDetailService
    {
        #region Fields
        /// <summary>
        /// Lists of requisition details are cached under keys from IxtetiaCacheKeysDefaults.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Repository for detail rows; every method in the class reads or writes through it.
        /// </summary>
        private readonly IRepository<elev_stage_materials_requisition_detail> _elevStageMaterialsRequisitionDetailRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependencies are supplied from outside; the constructor only stores them and does no
        /// other work.
        /// </summary>
        public ElevStageMaterialsRequisitionDetailService(IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<elev_stage_materials_requisition_detail> elevStageMaterialsRequisitionDetailRepository)
        {
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _elevStageMaterialsRequisitionDetailRepository = elevStageMaterialsRequisitionDetailRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Deletes an elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition detail</param>
        public virtual async Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // Passes the given row to the repository as is; no lookup by identifier is done first.
            await _elevStageMaterialsRequisitionDetailRepository.DeleteAsync(elevStageMaterialsRequisitionDetail);
        }
        /// <summary>
        /// Deletes all details of an elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition identifier</param>
        public virtual async Task DeleteElevStageMaterialsRequisitionDetailsAsync(int elevStageMaterialsRequisition)
        {
            // Loads every detail whose ElevStageMaterialsRequisitionId equals the argument; an
            // identifier with no rows yields an empty list.
            var resumes = await _elevStageMaterialsRequisitionDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevStageMaterialsRequisitionId == elevStageMaterialsRequisition);
            });

            // The whole loaded list goes to the repository in one delete call rather than one call
            // per row.
            await _elevStageMaterialsRequisitionDetailRepository.DeleteAsync(resumes);
        }
        /// <summary>
        /// Gets an elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetailId">elev_stage_materials_requisition detail identifier</param>
        /// <returns>elev_stage_materials_requisition detail</returns>
        public virtual async Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId)
        {
            // The cache-key lambda returns default, so no cache key is supplied and the row is
            // read from the repository itself.
            return await _elevStageMaterialsRequisitionDetailRepository.GetByIdAsync(elevStageMaterialsRequisitionDetailId, cache => default);
        }
        /// <summary>
        /// Gets all elev_stage_materials_requisition details
        /// </summary>
        /// <returns>elev_stage_materials_requisition details</returns>
        public virtual async Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsAsync()
        {
            // Sorts by requisition first, then by DisplayOrder within a requisition, with Total
            // breaking ties; rows (req 2, order 1), (req 1, order 5), (req 1, order 1) come back
            // as (1,1), (1,5), (2,1).
            var query = _elevStageMaterialsRequisitionDetailRepository.Table
                .OrderBy(sp => sp.ElevStageMaterialsRequisitionId)
                .ThenBy(sp => sp.DisplayOrder)
                .ThenBy(sp => sp.Total);

            // The key takes no parameters, so one cached list holds every detail; the query runs
            // only when that entry is missing, and later calls get the stored list.
            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevStageMaterialsRequisitionDetailAllCacheKey), async () => await query.ToListAsync());
        }
        /// <summary>
        /// Checks whether a product is already in an elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionId">elev_stage_materials_requisition identifier</param>
        /// <param name="productId">Product identifier</param>
        /// <returns>True if a detail with the product exists</returns>
        public virtual bool IsProductForMaterialsRequisitionParentFound(int elevStageMaterialsRequisitionId, int productId)
        {
            // Any detail of the given requisition carrying the given product makes this true. The
            // DisplayOrder sort only decides which match FirstOrDefault sees and never changes the
            // result. It queries the table directly, not a cached list.
            var childFound = _elevStageMaterialsRequisitionDetailRepository.Table
                .OrderBy(sp => sp.DisplayOrder)
                .Where(sp => sp.ElevStageMaterialsRequisitionId == elevStageMaterialsRequisitionId
                    && sp.ProductId == productId)
                .FirstOrDefault() is not null;

            // For example, requisition 5 holding a detail for product 12 gives true for (5, 12)
            // and false for (5, 13).
            return childFound;
        }
        /// <summary>
        /// Gets all details of an elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionId">elev_stage_materials_requisition identifier</param>
        /// <returns>elev_stage_materials_requisition details</returns>
        public virtual async Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(int elevStageMaterialsRequisitionId)
        {
            // The requisition identifier is part of the key, so the lists for requisition 4 and
            // requisition 7 are cached as separate entries.
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevStageMaterialsRequisitionDetailByElevStageMaterialsRequisitionCacheKey, elevStageMaterialsRequisitionId);
            // Rows of one requisition come ordered by DisplayOrder, then Total; putting Where
            // after the sorts does not change which rows are returned.
            return await _staticCacheManager.GetAsync(cacheKey, async () => await _elevStageMaterialsRequisitionDetailRepository.Table
                .OrderBy(sp => sp.DisplayOrder)
                .ThenBy(sp => sp.Total)
                .Where(sp => sp.ElevStageMaterialsRequisitionId == elevStageMaterialsRequisitionId)
                .ToListAsync());
        }
        /// <summary>
        /// Inserts an elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition detail</param>
        public virtual async Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // Inserts without checking for a duplicate product; that check is available separately
            // through IsProductForMaterialsRequisitionParentFound.
            await _elevStageMaterialsRequisitionDetailRepository.InsertAsync(elevStageMaterialsRequisitionDetail);
        }
        /// <summary>
        /// Updates the elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition detail</param>
        public virtual async Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // Writes the changed detail back through the repository.
            await _elevStageMaterialsRequisitionDetailRepository.UpdateAsync(elevStageMaterialsRequisitionDetail);
        }
        #endregion
    }
}
