/*
 * Declares operations on elev_stage records and their elev_stage_detail rows. It includes two
 * synchronous projections into StageDto and StageDetailDto alongside the async CRUD and search
 * calls.
 */
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using System.Linq;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevStageService
{
    Task DeleteElevStageAsync(elev_stage elevStage);

    Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail);

    /// <summary>
    /// Parameterless overload returning IList. The other overload of this name has a default for
    /// every parameter, but C# overload resolution prefers this one for a call with no arguments.
    /// </summary>
    Task<IList<elev_stage>> GetAllElevStagesAsync();

    /// <summary>
    /// Synchronous, returning StageDto items instead of elev_stage entities.
    /// </summary>
    IList<StageDto> GetAllElevStagesProjected();

    /// <summary>
    /// Synchronous and requires a stageId; the parameter has no default.
    /// </summary>
    IList<StageDetailDto> GetAllElevStageDetailsProjected(int stageId);

    /// <summary>
    /// isStoped and isFinished are nullable bools, each with three states. To bind to this overload
    /// rather than the parameterless one, a caller must pass at least one argument.
    /// </summary>
    Task<IPagedList<elev_stage>> GetAllElevStagesAsync(bool? isStoped = null, bool? isFinished = null, int contractId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue );

    Task<elev_stage> GetElevStageByIdAsync(int elevStageId);

    Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId);

    Task InsertElevStageAsync(elev_stage elevStage);

    Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail);

    Task UpdateElevStageAsync(elev_stage elevStage);

    Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail);
}
