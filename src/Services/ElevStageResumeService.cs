/*
 * Reads and writes stage resume rows through one repository, without caching. The search method
 * adds optional filters on stage, resume reason and a resume-date range to the query given to the
 * repository's paged loader. It then sorts newest first, and the repository returns the requested
 * page. The other members pass a single row or identifier to one repository call.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// elev_stage_resume service
    /// </summary>
    public class ElevStageResumeService : IElevStageResumeService
    {
        #region Fields
        private readonly IRepository<elev_stage_resume> _elevStageResumeRepository;

        #endregion

        #region Ctor

        public ElevStageResumeService(IRepository<elev_stage_resume> elevStageResumeRepository)
        {
            _elevStageResumeRepository = elevStageResumeRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Deletes an elev_stage_resume
        /// </summary>
        /// <param name="elevStageResume">elev_stage_resume</param>
        public virtual async Task DeleteElevStageResumeAsync(elev_stage_resume elevStageResume)
        {
            await _elevStageResumeRepository.DeleteAsync(elevStageResume);
        }
        /// <summary>
        /// Gets all elev_stage_resumes
        /// </summary>
        /// <param name="stageDetailId">Stage identifier</param>
        /// <param name="resumeReasonId">Resume reason identifier</param>
        /// <param name="createdFromUtc">Resume date from</param>
        /// <param name="createdToUtc">Resume date to</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev_stage_resumes</returns>
        public virtual async Task<IPagedList<elev_stage_resume>> GetAllElevStageResumeAsync(int stageDetailId = 0, int resumeReasonId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevStageResumeRepository.GetAllPagedAsync(query =>
            {
                // The stageDetailId argument filters the StageId column; passing 0 leaves the
                // filter off, and 0 does the same for resumeReasonId.
                if (stageDetailId != default)
                    query = query.Where(pr => pr.StageId == stageDetailId);

                if (resumeReasonId != default)
                    query = query.Where(pr => pr.ResumeReasonId == resumeReasonId);

                // The bound sits on the left but the meaning is unchanged: ResumeDateUtc must be
                // at or after createdFromUtc, and at or before createdToUtc below. Both ends are
                // inclusive, and either may be left null.
                if (createdFromUtc.HasValue)
                    query = query.Where(pr => createdFromUtc.Value <= pr.ResumeDateUtc);

                if (createdToUtc.HasValue)
                    query = query.Where(pr => createdToUtc.Value >= pr.ResumeDateUtc);

                // Paging follows this sort, so pageIndex 0 with pageSize 5 returns the five latest
                // matching resumes.
                query = query.OrderByDescending(pr => pr.ResumeDateUtc);
                return query;
            }, pageIndex, pageSize);
        }
        /// <summary>
        /// Gets an elev_stage_resume
        /// </summary>
        /// <param name="elevStageResumeId">elev_stage_resume identifier</param>
        /// <returns>elev_stage_resume</returns>
        public virtual async Task<elev_stage_resume> GetElevStageResumeByIdAsync(int elevStageResumeId)
        {
            // The cache-key lambda returns default, so no cache key is supplied and the row is
            // read from the repository.
            return await _elevStageResumeRepository.GetByIdAsync(elevStageResumeId, cache => default);
        }
        /// <summary>
        /// Inserts an elev_stage_resume
        /// </summary>
        /// <param name="elevStageResume">elev_stage_resume</param>
        public virtual async Task InsertElevStageResumeAsync(elev_stage_resume elevStageResume)
        {
            // Passes the new resume row to the repository unchanged.
            await _elevStageResumeRepository.InsertAsync(elevStageResume);
        }
        /// <summary>
        /// Updates the elev_stage_resume
        /// </summary>
        /// <param name="elevStageResume">elev_stage_resume</param>
        public virtual async Task UpdateElevStageResumeAsync(elev_stage_resume elevStageResume)
        {
            await _elevStageResumeRepository.UpdateAsync(elevStageResume);
        }
        #endregion
    }
}
