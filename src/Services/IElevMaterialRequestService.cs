/*
 * Declares operations on elev_material_request records together with their
 * elev_material_request_detail rows, so one service covers the header and its lines. The detail
 * members match IElevMaterialRequestDetailService by signature. The detail list calls and the
 * int-keyed delete are declared only on that interface.
 */
using System.ComponentModel.Design;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevMaterialRequestService
{
    Task DeleteElevMaterialRequestAsync(elev_material_request elevMaterialRequest);

    Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);

    /// <summary>
    /// searchText is typed string? here. The stage, contract and elevator ids default to 0, the
    /// date range to null, and paging to page 0 sized int.MaxValue.
    /// </summary>
    Task<IPagedList<elev_material_request>> GetAllElevMaterialRequestsAsync(int stageId = 0, int contractId = 0, int elevatorId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, string? searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_material_request> GetElevMaterialRequestByIdAsync(int elevMaterialRequestId);

    Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId);

    Task InsertElevMaterialRequestAsync(elev_material_request elevMaterialRequest);

    Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);

    Task UpdateElevMaterialRequestAsync(elev_material_request elevMaterialRequest);

    Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);
}
