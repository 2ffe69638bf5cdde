using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// Service For ElevDismissalNoticeDetail.
/// </summary>
public class ElevDismissalNoticeDetailService : IElevDismissalNoticeDetailService
{
    #region Fields

    private readonly IStaticCacheManager _staticCacheManager;
    private readonly ILocalizationService _localizationService;
    private readonly IRepository<elev_dismissal_notice_detail> _elevDismissalNoticeDetailRepository;

    #endregion

    #region Ctor

    public ElevDismissalNoticeDetailService(IStaticCacheManager staticCacheManager,
        ILocalizationService localizationService,
        IRepository<elev_dismissal_notice_detail> elevDismissalNoticeDetailRepository)
    {
        _staticCacheManager = staticCacheManager;
        _localizationService = localizationService;
        _elevDismissalNoticeDetailRepository = elevDismissalNoticeDetailRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes an elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev Dismissal Notice Detail</param>
    public virtual async Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        await _elevDismissalNoticeDetailRepository.DeleteAsync(elevDismissalNoticeDetail);
    }

    /// <summary>
    /// Deletes all details of an elev dismissal notice
    /// </summary>
    /// <param name="elevDismissalNotice">Elev Dismissal Notice Identifier</param>
    public virtual async Task DeleteElevDismissalNoticeDetailsAsync(int elevDismissalNotice)
    {
        // The matching details are loaded first and then deleted as a batch. If the notice has no
        // details, an empty list is passed to the delete call.
        var query = await _elevDismissalNoticeDetailRepository.GetAllAsync(query =>
        {
            return query.Where(sr => sr.ElevDismissalNoticeId == elevDismissalNotice);
        });
        
        await _elevDismissalNoticeDetailRepository.DeleteAsync(query);
    }

    /// <summary>
    /// Get elev dismissal notice detail by identifier
    /// </summary>
    /// <param name="elevDismissalNoticeDetailId">Elev Dismissal Notice Detail identifier</param>
    /// <returns>Elev Dismissal Notice Detail</returns>
    public virtual async Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId)
    {
        // The cache-key delegate returns default, so no cache key is supplied for this lookup.
        return await _elevDismissalNoticeDetailRepository.GetByIdAsync(elevDismissalNoticeDetailId, cache => default);
    }

    /// <summary>
    /// Get elev dismissal notice detail
    /// </summary>
    /// <returns>Elev Dismissal Notice Details</returns>
    public virtual async Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsAsync()
    {
        // Ordering by notice, then display order, then total keeps each notice's lines grouped in
        // a stable order. The query is only built here and runs inside the cache factory.
        var query = _elevDismissalNoticeDetailRepository.Table.OrderBy(sp => sp.ElevDismissalNoticeId)
        .ThenBy(sp => sp.DisplayOrder)
        .ThenBy(sp => sp.Total);

        // The whole table is cached under one fixed key. Insert, update and delete in this class
        // never touch the cache, so a cached list stays as it was until that key is cleared or
        // expires.
        return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevDismissalNoticeDetailAllCacheKey),
            async () => await query.ToListAsync());
    }

    /// <summary>
    /// Get elev dismissal notice details by elev dismissal notice identifier
    /// </summary>
    /// <param name="elevDismissalNoticeId">The dismissal notice identifier</param>
    /// <returns>Elev Dismissal Notice Details</returns>
    public virtual async Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(int elevDismissalNoticeId)
    {
        // The key includes the notice id, so each notice's detail list is cached separately. For
        // example, notices 5 and 6 get two different entries.
        var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevDismissalNoticeDetailByElevDismissalNoticeCacheKey, elevDismissalNoticeId);

        // The query runs only on a cache miss, and the result is reused until the key is removed.
        // Writes to details in this class do not remove it.
        return await _staticCacheManager.GetAsync(key, async () =>
        {
            // Details are sorted by display order, with total used to break ties.
            return await _elevDismissalNoticeDetailRepository.Table.OrderBy(sp => sp.DisplayOrder).ThenBy(sp => sp.Total)
                .Where(sp => sp.ElevDismissalNoticeId == elevDismissalNoticeId).ToListAsync();
        });
    }

    /// <summary>
    /// Insert an elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev Dismissal Notice Detail</param>
    public virtual async Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        await _elevDismissalNoticeDetailRepository.InsertAsync(elevDismissalNoticeDetail);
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
