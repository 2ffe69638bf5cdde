/*
 * Declares operations on elev_stage_materials_requisition records together with their detail rows.
 * The detail fetch by id, insert, update and entity delete share signatures with
 * IElevStageMaterialsRequisitionDetailService. The product check, the detail lists and the
 * int-keyed delete are declared only there.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevStageMaterialsRequisitionService
    {
        Task DeleteElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition);

        Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

        /// <summary>
        /// The stage detail, contract, elevator and corporation ids default to 0, and the date
        /// range and title default to null. Paging defaults to page 0 sized int.MaxValue, so a call
        /// with no arguments passes no filter values.
        /// </summary>
        Task<IPagedList<elev_stage_materials_requisition>> GetAllElevStageMaterialsRequisitionsAsync(int stageDetailId = 0, int contractId = 0, int elevGenElevatorId = 0, int corporationId = 0, DateTime? startDateUtc = null, DateTime? endDateUtc = null, string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_stage_materials_requisition> GetElevStageMaterialsRequisitionByIdAsync(int elevStageMaterialsRequisitionId);

        Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId);

        Task InsertElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition);

        Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

        Task UpdateElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition);

        Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);
    }
}
