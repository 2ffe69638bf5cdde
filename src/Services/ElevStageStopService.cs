/*
 * Gives data access to stage stop records through a single repository. Insert, update, delete and
 * lookup by id pass straight through, and a paged search filters stops by stage, reason and stop
 * date.
 */
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Messages;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public class ElevStageStopService : IElevStageStopService
{
    #region Fields

    private readonly IRepository<elev_stage_stop> _elevStageStopRepository;

    #endregion

    #region Ctor

    public ElevStageStopService(
        IRepository<elev_stage_stop> elevStageStopRepository
    )
    {
        _elevStageStopRepository = elevStageStopRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a ElevStage
    /// </summary>
    /// <param name="elevStageStop">ElevStage</param>
    public virtual async Task DeleteElevStageStopAsync(elev_stage_stop elevStageStop)
    {
        await _elevStageStopRepository.DeleteAsync(elevStageStop);
    }

    /// <summary>
    /// A zero id or null date leaves that filter out, so the defaults return every stop as one page
    /// ordered by StopDateUtc, newest first.
    /// </summary>
    public virtual async Task<IPagedList<elev_stage_stop>> GetAllElevStageStopAsync(
        int stageDetailId = 0,
        int stopReasonId = 0,
        DateTime? createdFromUtc = null,
        DateTime? createdToUtc = null,
        int pageIndex = 0,
        int pageSize = int.MaxValue
        )
    {
        return await _elevStageStopRepository.GetAllPagedAsync(query =>
        {
            // The stageDetailId argument is compared with the StageId column of the stop.
            if (stageDetailId != 0)
                query = query.Where(pr => pr.StageId == stageDetailId);
            if (stopReasonId != 0)
                query = query.Where(pr => pr.StopReasonId == stopReasonId);
            // Both date bounds are inclusive and are matched against StopDateUtc, not a creation
            // time: with createdFromUtc 1 May 00:00 and createdToUtc 2 May 00:00, stops at exactly
            // those instants are kept, along with everything between them.
            if (createdFromUtc != null)
                query = query.Where(pr => (createdFromUtc.Value <= pr.StopDateUtc));
            if (createdToUtc != null)
                query = query.Where(pr => (createdToUtc.Value >= pr.StopDateUtc));
            query = query.OrderByDescending(pr => pr.StopDateUtc);
            return query;
        },
        pageIndex,
        pageSize);
    }


    /// <summary>
    /// Gets a ElevStage
    /// </summary>
    /// <param name="elevStageStopId">ElevStage identifier</param>
    /// <returns>ElevStage</returns>
    public virtual async Task<elev_stage_stop> GetElevStageStopByIdAsync(int elevStageStopId)
    {
        return await _elevStageStopRepository.GetByIdAsync(elevStageStopId, cache => default);
    }

    /// <summary>
    /// Inserts a ElevStage
    /// </summary>
    /// <param name="elevStageStop">ElevStage</param>
    public virtual async Task InsertElevStageStopAsync(elev_stage_stop elevStageStop)
    {
        await _elevStageStopRepository.InsertAsync(elevStageStop);
    }

    /// <summary>
    /// Updates the ElevStage
    /// </summary>
    /// <param name="elevStageStop">ElevStage</param>
    public virtual async Task UpdateElevStageStopAsync(elev_stage_stop elevStageStop)
    {
        await _elevStageStopRepository.UpdateAsync(elevStageStop);
    }

    #endregion
}
