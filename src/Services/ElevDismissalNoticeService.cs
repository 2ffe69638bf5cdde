using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// Service For ElevDismissalNotice.
/// </summary>
public class ElevDismissalNoticeService : IElevDismissalNoticeService
{
    #region Fields

    private readonly IRepository<elev_dismissal_notice> _elevDismissalNoticeRepository;
    /// <summary>
    /// Details are also read and written here directly through their own repository. These writes
    /// do not clear the detail list caches kept elsewhere.
    /// </summary>
    private readonly IRepository<elev_dismissal_notice_detail> _elevDismissalNoticeDetailRepository;

    #endregion

    #region Ctor

    public ElevDismissalNoticeService(IRepository<elev_dismissal_notice> elevDismissalNoticeRepository,
        IRepository<elev_dismissal_notice_detail> elevDismissalNoticeDetailRepository)
    {
        _elevDismissalNoticeRepository = elevDismissalNoticeRepository;
        _elevDismissalNoticeDetailRepository = elevDismissalNoticeDetailRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes an elev dismissal notices
    /// </summary>
    /// <param name="elevDismissalNotice">Elev Dismissal Notice</param>
    public virtual async Task DeleteElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice)
    {
        // Only the notice row is deleted here; its detail rows are not removed by this call.
        await _elevDismissalNoticeRepository.DeleteAsync(elevDismissalNotice);
    }

    /// <summary>
    /// Deletes an elev dismissal notice details
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev Dismissal Notice Detail</param>
    public virtual async Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        await _elevDismissalNoticeDetailRepository.DeleteAsync(elevDismissalNoticeDetail);
    }

    /// <summary>
    /// Gets all the Elev Dismissal Notices
    /// </summary>
    /// <returns>All elev dismissal notice</returns>
    public virtual async Task<IPagedList<elev_dismissal_notice>> GetAllElevDismissalNoticesAsync(
        int corporationId = 0,
        bool? fromMaintenanceDepartment = null,
        DateTime? createdFromUtc = null,
        DateTime? createdToUtc = null,
        string searchText = null,
        int pageIndex = 0,
        int pageSize = int.MaxValue)
    {
        // Every filter is optional, and the filters are combined with AND.
        return await _elevDismissalNoticeRepository.GetAllPagedAsync(query =>
        {
            // Null means both departments are included, while true or false keeps only matching
            // notices.
            if (fromMaintenanceDepartment.HasValue)
                query = query.Where(pr => pr.FromMaintenanceDeparment == fromMaintenanceDepartment.Value);

            // Zero or a negative id means no corporation filter.
            if (corporationId > 0)
                query = query.Where(pr => pr.CorporationId == corporationId);

            // Both date bounds are inclusive and compared to NoticeDate. For example, a from-date
            // of 1 March 00:00 with a to-date of 1 March 00:00 keeps only notices stamped exactly
            // at midnight.
            if (createdFromUtc.HasValue)
                query = query.Where(pr => createdFromUtc.Value <= pr.NoticeDate);

            if (createdToUtc.HasValue)
                query = query.Where(pr => createdToUtc.Value >= pr.NoticeDate);
            
            // Null and empty text both skip the search. A match in either the title or the notice
            // number is enough.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Title.Contains(searchText) || pr.DismissalNoticeNum.Contains(searchText));

            // Ordering is applied after the filters so that each page shows the newest notices
            // first.
            query = query.OrderByDescending(pr => pr.NoticeDate);

            return query;
        }, pageIndex, pageSize, false, false);
    }

    /// <summary>
    /// Get Elev Dismissal Notice by the Id.
    /// </summary>
    /// <param name="elevDismissalNoticeId">Elev Dismissal Notice identifier</param>
    /// <returns>Elev Dismissal Notice</returns>
    public virtual async Task<elev_dismissal_notice> GetElevDismissalNoticeByIdAsync(int elevDismissalNoticeId)
    {
        // The cache-key delegate returns default, so no cache key is supplied for this lookup.
        return await _elevDismissalNoticeRepository.GetByIdAsync(elevDismissalNoticeId, cache => default);
    }

    /// <summary>
    /// Get elev dismissal notice detail by identifier
    /// </summary>
    /// <param name="elevDismissalNoticeDetailId">Elev Dismissal Notice Detail identifier</param>
    /// <returns>Elev Dismissal Notice Detail</returns>
    public virtual async Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId)
    {
        return await _elevDismissalNoticeDetailRepository.GetByIdAsync(elevDismissalNoticeDetailId, cache => default);
    }

    /// <summary>
    /// Insert an elev dismissal notice
    /// </summary>
    /// <param name="elevDismissalNotice">Elev Dismissal Notice</param>
    public virtual async Task InsertElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice)
    {
        await _elevDismissalNoticeRepository.InsertAsync(elevDismissalNotice);
    }

    /// <summary>
    /// Insert an elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev Dismissal Notice Detaill</param>
    public virtual async Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        await _elevDismissalNoticeDetailRepository.InsertAsync(elevDismissalNoticeDetail);
    }

    /// <summary>
    /// Update elev dismissal notice
    /// </summary>
    /// <param name="elevDismissalNotice">Elev Dismissal Notice</param>
    public virtual async Task UpdateElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice)
    {
        await _elevDismissalNoticeRepository.UpdateAsync(elevDismissalNotice);
    }

    /// <summary>
    /// Update the elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev Dismissal Notice Detail</param>
    public virtual async Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        await _elevDismissalNoticeDetailRepository.UpdateAsync(elevDismissalNoticeDetail);
    }

    #endregion
}
