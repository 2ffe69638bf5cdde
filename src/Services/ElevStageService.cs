/*
 * Provides data access for stages and their detail rows through the platform repositories.
 * Inserts, updates, deletes and lookups by id pass straight to the matching repository, while the
 * list methods build filtered, ordered queries. Stage lists come newest first: the entity queries
 * sort by start date and the DTO projections by creation date. The detail projection joins each
 * detail to its stage type in one query, so callers receive only names and ids. No state is kept
 * beyond the injected dependencies.
 */
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using System.Linq;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public class ElevStageService : IElevStageService
{
    #region Fields
    /// <summary>
    /// One repository is injected per entity; the stage type repository is read only by the detail
    /// projection, to resolve type names.
    /// </summary>
    private readonly IRepository<elev_stage> _elevStageRepository;
    private readonly IRepository<elev_stage_detail> _elevStageDetailRepository;
    private readonly IElevStageTypeService _elevStageTypeService;
    private readonly IRepository<elev_stage_type> _elevStageTypeRepository;
    #endregion

    #region Ctor

    public ElevStageService(
        IRepository<elev_stage_type> elevStageTypeRepository,
        IRepository<elev_stage> elevStageRepository,
        IRepository<elev_stage_detail> elevStageDetailRepository,
        IElevStageTypeService elevStageTypeService
    )
    {
        _elevStageTypeRepository = elevStageTypeRepository;
        _elevStageTypeService = elevStageTypeService;
        _elevStageRepository = elevStageRepository;
        _elevStageDetailRepository = elevStageDetailRepository;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Deletes a ElevStage
    /// </summary>
    /// <param name="elevStage">ElevStage</param>
    public virtual async Task DeleteElevStageAsync(elev_stage elevStage)
    {
        await _elevStageRepository.DeleteAsync(elevStage);
    }

    public virtual async Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.DeleteAsync(elevStageDetail);
    }


    /// <summary>
    /// Gets all ElevStages
    /// </summary>
    /// <returns>ElevStages</returns>
    public virtual async Task<IList<elev_stage>> GetAllElevStagesAsync()
    {
        // The query adds no Deleted condition of its own and sorts by StartDateUtc descending, so
        // the latest-starting stage comes first.
        return await _elevStageRepository.GetAllAsync(query =>
        {
            query = query.OrderByDescending(pr => pr.StartDateUtc);

            return query;
        });
    }

    /// <summary>
    /// Gets all ElevStages
    /// </summary>
    /// <returns>ElevStages</returns>
    public virtual IList<StageDto> GetAllElevStagesProjected()
    {
        // Rows flagged Deleted are left out, and ordering uses CreatedOnUtc rather than
        // StartDateUtc; the DTO's ElevStageId and Id both receive the stage id. The projection is
        // part of the query, so only these fields are read, and ToList runs it at once.
        return _elevStageRepository.Table.Where(st => !st.Deleted)
            .OrderByDescending(stage => stage.CreatedOnUtc)
            .Select(k => new StageDto(){ Name = k.Name, ElevStageId = k.Id, Id=k.Id})
            .ToList();
    }

    public virtual IList<StageDetailDto> GetAllElevStageDetailsProjected(int stageId)
    {
        // Restricts details to the given stage, newest created first; a stage id with no details
        // yields an empty list.
        var elevStageDetailQuery = _elevStageDetailRepository.Table.Where(st => st.ElevStageId==stageId)
            .OrderByDescending(stage => stage.CreatedOnUtc);

        // Each detail's type name comes from a subquery on the stage type repository matched by
        // ElevStageTypeId; nothing executes until ToList below materialises the combined query.
        var mappedElevStageDetailQuery = elevStageDetailQuery.Select(k => new StageDetailDto()
        {
            name = _elevStageTypeRepository.Table.Where(st => st.Id == k.ElevStageTypeId).FirstOrDefault().Name,
            id = k.Id
        });

        return mappedElevStageDetailQuery.ToList();
    }

    /// <summary>
    /// Gets all ElevStages
    /// </summary>
    /// <param name="isWorking">A value indicating whether the stage is working</param>
    /// <param name="isFinished">A value indicating whether the stage is finished</param>
    /// <param name="contractId">Contract identifier</param>
    /// <param name="startRangeUtc">Start of the start date range</param>
    /// <param name="endRangeUtc">End of the start date range</param>
    /// <param name="searchText">Text to search in the name</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>ElevStages</returns>
    public virtual async Task<IPagedList<elev_stage>> GetAllElevStagesAsync(
        bool? isWorking = null,
        bool? isFinished = null,
        int contractId = 0,
        DateTime? startRangeUtc = null,
        DateTime? endRangeUtc = null,
        string searchText = null,
        int pageIndex = 0, 
        int pageSize = int.MaxValue
        )
    {
        // Each nullable or zero-default argument adds a condition only when supplied, so a call
        // with no arguments pages over all stages; pageSize defaults to int.MaxValue, which
        // returns everything as one zero-based page.
        return await _elevStageRepository.GetAllPagedAsync(query =>
        {
            if (isWorking.HasValue)
                query = query.Where(pr => pr.IsWorking == isWorking);
            if (isFinished.HasValue)
                query = query.Where(pr => pr.IsFinished == isFinished);
            if (contractId != 0)
                query = query.Where(pr => pr.ContractId == contractId);
            // Both bounds are inclusive and compare full timestamps: with startRangeUtc 1 March
            // 00:00 and endRangeUtc 31 March 00:00, a stage starting 31 March 00:00 is kept but
            // one starting 31 March 09:00 is not.
            if (startRangeUtc.HasValue)
                query = query.Where(pr => pr.StartDateUtc >= startRangeUtc.Value);
            if (endRangeUtc.HasValue)
                query = query.Where(pr => pr.StartDateUtc <= endRangeUtc.Value);
            // Null or empty text skips this filter; otherwise Name must contain the text as a
            // substring, so "lift" matches "Main lift".
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Name.Contains(searchText));
            query = query.OrderByDescending(pr => pr.StartDateUtc);
            return query;
        }, 
        pageIndex, 
        pageSize);
    }

    /// <summary>
    /// Gets a ElevStage
    /// </summary>
    /// <param name="elevStageId">ElevStage identifier</param>
    /// <returns>ElevStage</returns>
    public virtual async Task<elev_stage> GetElevStageByIdAsync(int elevStageId)
    {
        return await _elevStageRepository.GetByIdAsync(elevStageId, cache => default);
    }
    public virtual async Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId)
    {
        return await _elevStageDetailRepository.GetByIdAsync(elevStageDetailId, cache => default);
    }

    /// <summary>
    /// Inserts a ElevStage
    /// </summary>
    /// <param name="elevStage">ElevStage</param>
    public virtual async Task InsertElevStageAsync(elev_stage elevStage)
    {
        await _elevStageRepository.InsertAsync(elevStage);
    }

    public virtual async Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.InsertAsync(elevStageDetail);
    }

    /// <summary>
    /// Updates the ElevStage
    /// </summary>
    /// <param name="elevStage">ElevStage</param>
    public virtual async Task UpdateElevStageAsync(elev_stage elevStage)
    {
        await _elevStageRepository.UpdateAsync(elevStage);
    }

    public virtual async Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.UpdateAsync(elevStageDetail);
    }


    #endregion
}
