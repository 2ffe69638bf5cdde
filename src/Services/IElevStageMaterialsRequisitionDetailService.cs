/*
 * Declares storage operations for elev_stage_materials_requisition_detail rows, plus a check of
 * whether a product appears under a given requisition.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevStageMaterialsRequisitionDetailService
    {
        Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

        /// <summary>
        /// Int-keyed counterpart of the entity delete above.
        /// </summary>
        Task DeleteElevStageMaterialsRequisitionDetailsAsync(int elevStageMaterialsRequisition);

        Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId);

        Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsAsync();

        /// <summary>
        /// Synchronous, unlike every other member here: it returns a bool directly rather than a
        /// Task, so the caller gets the answer without awaiting. Both ids are plain ints with no
        /// defaults.
        /// </summary>
        bool IsProductForMaterialsRequisitionParentFound(int elevStageMaterialsRequisitionId, int productId);

        Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(int elevStageMaterialsRequisitionId);

        Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

        Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);
    }
}
