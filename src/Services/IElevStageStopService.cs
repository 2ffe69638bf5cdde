/*
 * Declares CRUD and a paged search for elev_stage_stop records.
 */
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Messages;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevStageStopService
{
    Task DeleteElevStageStopAsync(elev_stage_stop elevStageStop);

    /// <summary>
    /// Filters by stage detail id and stop reason id, both defaulting to 0, plus a created-date
    /// range defaulting to null. Paging defaults to page 0 sized int.MaxValue.
    /// </summary>
    Task<IPagedList<elev_stage_stop>> GetAllElevStageStopAsync(int stageDetailId = 0, int stopReasonId = 0, DateTime? createdFrom = null, DateTime? createdTo = null, int pageIndex = 0, int pageSize = int.MaxValue );

    Task<elev_stage_stop> GetElevStageStopByIdAsync(int elevStageStopId);

    Task InsertElevStageStopAsync(elev_stage_stop elevStageStop);

    Task UpdateElevStageStopAsync(elev_stage_stop elevStageStop);
}
