/*
 * Declares asynchronous operations for elev_dismissal_notice_detail rows. These include a plural
 * delete and a plural read keyed by a parent notice id, besides single-row create, read, update
 * and delete.
 */
using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevDismissalNoticeDetailService
{
    Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

    /// <summary>
    /// Takes the parent key as an int rather than a detail entity; the parameter is named
    /// elevDismissalNotice, without an Id suffix.
    /// </summary>
    Task DeleteElevDismissalNoticeDetailsAsync(int elevDismissalNotice);

    Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId);

    /// <summary>
    /// No filter or paging parameters; returns one IList of every result.
    /// </summary>
    Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsAsync();

    Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(int elevDismissalNoticeId);

    Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

    Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);
}
