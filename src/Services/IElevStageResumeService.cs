/*
 * Declares CRUD and a paged search for elev_stage_resume records.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevStageResumeService
    {
        Task DeleteElevStageResumeAsync(elev_stage_resume elevStageResume);

        /// <summary>
        /// Filters are a stage id, a resume reason id and a created-date range. The ids default to
        /// 0, the dates to null, and paging to page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_stage_resume>> GetAllElevStageResumeAsync(int stageId = 0, int resumeReasonId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_stage_resume> GetElevStageResumeByIdAsync(int elevStageResumeId);

        Task InsertElevStageResumeAsync(elev_stage_resume elevStageResume);

        Task UpdateElevStageResumeAsync(elev_stage_resume elevStageResume);
    }
}
