/*
 * Declares storage operations for elev_stage_detail rows: insert, update, delete by entity or by
 * int key, fetch by id, fetch all rows, and fetch rows by parent stage id.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevStageDetailService
    {
        Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail);

        /// <summary>
        /// Takes an int rather than an entity; IElevStageService declares only the entity-based
        /// delete.
        /// </summary>
        Task DeleteElevStageDetailsAsync(int elevStage);

        Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId);

        Task<IList<elev_stage_detail>> GetElevStageDetailsAsync();

        Task<IList<elev_stage_detail>> GetElevStageDetailsByElevStageIdAsync(int elevStageId);

        Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail);

        Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail);
    }
}
