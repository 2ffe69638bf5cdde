/*
 * Declares asynchronous operations for elev_dismissal_notice records and their
 * elev_dismissal_notice_detail rows, with a filtered, paged search over the notices. The detail
 * members have the same signatures as those on IElevDismissalNoticeDetailService.
 */
using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevDismissalNoticeService
{
    Task DeleteElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice);

    Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

    /// <summary>
    /// fromMaintenanceDeparment is a nullable bool spelled as written; with its default of null, it
    /// and the other defaults leave a bare call returning page 0 sized to int.MaxValue.
    /// </summary>
    Task<IPagedList<elev_dismissal_notice>> GetAllElevDismissalNoticesAsync(int corporationId = 0, bool? fromMaintenanceDeparment = null, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_dismissal_notice> GetElevDismissalNoticeByIdAsync(int elevDismissalNoticeId);

    Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId);

    Task InsertElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice);

    Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

    Task UpdateElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice);

    Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);
}
