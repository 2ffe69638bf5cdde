using System.ComponentModel.Design;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public partial class ElevMaterialRequestService : IElevMaterialRequestService
{
    #region Fields

    private readonly IRepository<elev_material_request> _elevMaterialRequestRepository;
    private readonly IRepository<elev_material_request_detail> _elevMaterialRequestDetailRepository;

    #endregion

    #region Ctor

    public ElevMaterialRequestService(IRepository<elev_material_request> elevMaterialRequestRepository,
        IRepository<elev_material_request_detail> elevMaterialRequestDetailRepository)
    {
        _elevMaterialRequestRepository = elevMaterialRequestRepository;
        _elevMaterialRequestDetailRepository = elevMaterialRequestDetailRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delete ElevMaterialRequest
    /// </summary>
    /// <param name="elevMaterialRequest">ElevMaterialRequest</param>
    public virtual async Task DeleteElevMaterialRequestAsync(elev_material_request elevMaterialRequest)
    {
        // Only the request row is deleted; its line items are not removed here.
        await _elevMaterialRequestRepository.DeleteAsync(elevMaterialRequest);
    }

    /// <summary>
    /// Deletes only the single line item given; the request it belongs to is left as it is.
    /// </summary>
    public virtual async Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
    {
        await _elevMaterialRequestDetailRepository.DeleteAsync(elevMaterialRequestDetail);
    }
    /// <summary>
    /// Gets all ElevMaterialRequests
    /// </summary>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequests
    /// </returns>
    public virtual async Task<IPagedList<elev_material_request>> GetAllElevMaterialRequestsAsync(int stageId = 0, int contractId = 0, int elevatorId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
          string? searchText = null, int pageIndex = 0,
        int pageSize = int.MaxValue)
    {
        // Every filter is optional: zero ids, null dates and null or empty search text add no
        // condition.
        return await _elevMaterialRequestRepository.GetAllPagedAsync(query =>
        {
            // A zero id means no filter, so a record whose ContractId is zero cannot be picked out
            // on its own.
            if (contractId != 0)
                query = query.Where(pr => pr.ContractId == contractId);
            if (stageId != 0)
                query = query.Where(pr => pr.StageId == stageId);
            if (elevatorId != 0)
                query = query.Where(pr => pr.ElevGenElevatorId == elevatorId);
            // Both bounds are inclusive; with only one bound set the range is open on the other
            // side.
            if (startRangeUtc != null)
                query = query.Where(pr => pr.RequestDateUtc >= startRangeUtc);
            if (endRangeUtc != null)
                query = query.Where(pr => pr.RequestDateUtc <= endRangeUtc);
            // The text is matched against Title or Description, so a record is kept if either
            // contains it.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Title.Contains(searchText) || pr.Description.Contains(searchText));
            // Newest requests come first; paging depends on this order, so pages stay consistent
            // only while it stays fixed.
            query = query.OrderByDescending(pr => pr.RequestDateUtc);

            // The default page size of int.MaxValue returns every matching record on page zero.
            return query;
        }, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets ElevMaterialRequest
    /// </summary>
    /// <param name="elevMaterialRequestId">ElevMaterialRequest identifier</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequest
    /// </returns>
    public virtual async Task<elev_material_request> GetElevMaterialRequestByIdAsync(int elevMaterialRequestId)
    {
        // Passing a cache key builder that returns default means the record is read from the
        // table, not from the entity cache.
        return await _elevMaterialRequestRepository.GetByIdAsync(elevMaterialRequestId, cache => default);
    }


    /// <summary>
    /// Gets Material Detail
    /// </summary>
    /// <param name="elevMaterialRequestDetailId">ElevMaterialRequestDetail identifier</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequestDetail
    /// </returns>
    public virtual async Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId)
    {
        // Line items are read straight from the table, bypassing the entity cache in the same way
        // as the request itself.
        return await _elevMaterialRequestDetailRepository.GetByIdAsync(elevMaterialRequestDetailId, cache => default);
    }



    /// <summary>
    /// Inserts ElevMaterialRequest
    /// </summary>
    /// <param name="elevMaterialRequest"></param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequest
    /// </returns>
    public virtual async Task InsertElevMaterialRequestAsync(elev_material_request elevMaterialRequest)
    {
        // Line items are inserted separately, so they can only point at this request once it has
        // been saved and has an id.
        await _elevMaterialRequestRepository.InsertAsync(elevMaterialRequest);
    }

    /// <summary>
    /// Inserts ElevMaterialRequestDetail
    /// </summary>
    /// <param name="elevMaterialRequestDetail"></param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequestDetail
    /// </returns>
    public virtual async Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
    {
        await _elevMaterialRequestDetailRepository.InsertAsync(elevMaterialRequestDetail);
    }
    /// <summary>
    /// Updates the ElevMaterialRequest
    /// </summary>
    /// <param name="elevMaterialRequest">ElevMaterialRequest</param>
    public virtual async Task UpdateElevMaterialRequestAsync(elev_material_request elevMaterialRequest)
    {
        await _elevMaterialRequestRepository.UpdateAsync(elevMaterialRequest);
    }

    /// <summary>
    /// Updates the ElevMaterialRequestDetail
    /// </summary>
    /// <param name="elevMaterialRequestDetail">ElevMaterialRequestDetail</param>
    public virtual async Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
    {
        await _elevMaterialRequestDetailRepository.UpdateAsync(elevMaterialRequestDetail);
    }
    #endregion
}
