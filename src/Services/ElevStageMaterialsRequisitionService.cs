/*
 * Serves materials requisitions and their detail rows through two repositories, one per table,
 * with no caching of its own. The search method stacks optional filters onto the query handed to
 * the repository's paged loader. That loader runs the query and returns only the requested page.
 * Every other member forwards one row or identifier to a single repository call. Header and detail
 * operations are independent: none of them reads or changes the other table.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// elev_stage_materials_requisition service
    /// </summary>
    public class ElevStageMaterialsRequisitionService : IElevStageMaterialsRequisitionService
    {
        #region Fields
        /// <summary>
        /// Header repository, used by the search, the header lookup and the header writes.
        /// </summary>
        private readonly IRepository<elev_stage_materials_requisition> _elevStageMaterialsRequisitionRepository;
        /// <summary>
        /// Detail repository, used only by the detail delete, lookup, insert and update methods.
        /// </summary>
        private readonly IRepository<elev_stage_materials_requisition_detail> _elevStageMaterialsRequisitionDetailRepository;
        #endregion

        #region Ctor

        public ElevStageMaterialsRequisitionService(IRepository<elev_stage_materials_requisition> elevStageMaterialsRequisitionRepository, IRepository<elev_stage_materials_requisition_detail> elevStageMaterialsRequisitionDetailRepository)
        {
            _elevStageMaterialsRequisitionRepository = elevStageMaterialsRequisitionRepository;
            _elevStageMaterialsRequisitionDetailRepository = elevStageMaterialsRequisitionDetailRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Deletes an elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition</param>
        public virtual async Task DeleteElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Removes only the requisition row; its detail rows are not deleted by this call.
            await _elevStageMaterialsRequisitionRepository.DeleteAsync(elevStageMaterialsRequisition);
        }
        /// <summary>
        /// Deletes an elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition detail</param>
        public virtual async Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // Deletes one detail row; the requisition it belongs to is left as it is.
            await _elevStageMaterialsRequisitionDetailRepository.DeleteAsync(elevStageMaterialsRequisitionDetail);
        }
        /// <summary>
        /// Gets all elev_stage_materials_requisitions
        /// </summary>
        /// <param name="stageId">Stage identifier</param>
        /// <param name="contractId">Contract identifier</param>
        /// <param name="elevatorId">Elevator identifier</param>
        /// <param name="corporationId">Corporation identifier</param>
        /// <param name="startRangeUtc">Request date from</param>
        /// <param name="endRangeUtc">Request date to</param>
        /// <param name="searchText">Text searched in the title</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev_stage_materials_requisitions</returns>
        public virtual async Task<IPagedList<elev_stage_materials_requisition>> GetAllElevStageMaterialsRequisitionsAsync(int stageId = 0, int contractId = 0, int elevatorId = 0, int corporationId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The lambda receives the unfiltered table query and returns the narrowed, ordered
            // one, which the repository then pages. With the defaults of pageIndex 0 and pageSize
            // int.MaxValue, the single page holds every matching row.
            return await _elevStageMaterialsRequisitionRepository.GetAllPagedAsync(query =>
            {
                // Each identifier filter is skipped when its argument is 0, the int default, so 0
                // means any value; stageId 3 with the other identifiers left at 0 applies only the
                // StageId condition.
                if (contractId != default)
                    query = query.Where(pr => pr.ContractId == contractId);

                if (corporationId != default)
                    query = query.Where(pr => pr.CorporationId == corporationId);

                if (stageId != default)
                    query = query.Where(pr => pr.StageId == stageId);

                // The elevatorId argument is compared with the ElevGenElevatorId column.
                if (elevatorId != default)
                    query = query.Where(pr => pr.ElevGenElevatorId == elevatorId);

                // Both date bounds are inclusive, so a request dated exactly at startRangeUtc or
                // endRangeUtc is kept; either bound may be given alone for an open-ended range.
                if (startRangeUtc.HasValue)
                    query = query.Where(pr => pr.RequestDateUtc >= startRangeUtc.Value);

                if (endRangeUtc.HasValue)
                    query = query.Where(pr => pr.RequestDateUtc <= endRangeUtc.Value);

                // A null or empty searchText adds no condition; otherwise only rows whose Title
                // contains the text are kept, and the database does the matching.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Title.Contains(searchText));

                // Newest request first. Paging happens after this sort, so pageIndex 1 with
                // pageSize 10 yields the 11th to 20th newest matching rows.
                query = query.OrderByDescending(pr => pr.RequestDateUtc);
                return query;
            }, pageIndex, pageSize);
        }
        /// <summary>
        /// Gets an elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionId">elev_stage_materials_requisition identifier</param>
        /// <returns>elev_stage_materials_requisition</returns>
        public virtual async Task<elev_stage_materials_requisition> GetElevStageMaterialsRequisitionByIdAsync(int elevStageMaterialsRequisitionId)
        {
            // The cache-key lambda returns default, so no cache key is supplied and the
            // requisition is read from the repository.
            return await _elevStageMaterialsRequisitionRepository.GetByIdAsync(elevStageMaterialsRequisitionId, cache => default);
        }
        /// <summary>
        /// Gets an elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetailId">elev_stage_materials_requisition detail identifier</param>
        /// <returns>elev_stage_materials_requisition detail</returns>
        public virtual async Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId)
        {
            // Same lookup as above, against the detail repository.
            return await _elevStageMaterialsRequisitionDetailRepository.GetByIdAsync(elevStageMaterialsRequisitionDetailId, cache => default);
        }
        /// <summary>
        /// Inserts an elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition</param>
        public virtual async Task InsertElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Passes the new requisition to the header repository; no details are inserted with
            // it.
            await _elevStageMaterialsRequisitionRepository.InsertAsync(elevStageMaterialsRequisition);
        }
        /// <summary>
        /// Inserts an elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition detail</param>
        public virtual async Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // Passes the new detail row to the detail repository.
            await _elevStageMaterialsRequisitionDetailRepository.InsertAsync(elevStageMaterialsRequisitionDetail);
        }
        /// <summary>
        /// Updates the elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition</param>
        public virtual async Task UpdateElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Writes the changed requisition back; its details are not updated with it.
            await _elevStageMaterialsRequisitionRepository.UpdateAsync(elevStageMaterialsRequisition);
        }
        /// <summary>
        /// Updates the elev_stage_materials_requisition detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition detail</param>
        public virtual async Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // Writes the changed detail row back through the detail repository.
            await _elevStageMaterialsRequisitionDetailRepository.UpdateAsync(elevStageMaterialsRequisitionDetail);
        }
        #endregion
    }
}
