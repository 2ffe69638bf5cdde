/*
 * Reads and writes changed-item rows that belong to a status report through ElevStatusReportId.
 * The two list reads go through the static cache: one key holds every row, and another key is
 * prepared for each report id. On a cache miss, the query runs and its result is stored under the
 * key. Insert, update and both deletes go straight to the repository and do not touch either cache
 * key.
 */
#region

using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

#endregion

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public class ElevStatusReportChangedItemService : IElevStatusReportChangedItemService
{
    #region Fields

    private readonly IRepository<elev_status_report_changed_item> _elevStatusReportChangedItemRepository;

    private readonly ILocalizationService _localizationService;

    private readonly IStaticCacheManager _staticCacheManager;

    #endregion

    #region Ctor

    public ElevStatusReportChangedItemService(IStaticCacheManager staticCacheManager,
        ILocalizationService localizationService,
        IRepository<elev_status_report_changed_item> elevStatusReportChangedItemRepository)
    {
        _staticCacheManager = staticCacheManager;
        _localizationService = localizationService;
        _elevStatusReportChangedItemRepository = elevStatusReportChangedItemRepository;
    }

    #endregion

    #region Methods

    public virtual async Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
    {
        await _elevStatusReportChangedItemRepository.DeleteAsync(elevStatusReportChangedItem);
    }

    public virtual async Task DeleteElevStatusReportChangedItemsAsync(int elevStatusReport)
    {
        // Loads every row of the given report, then deletes that list in a single repository call.
        // A report with no rows yields an empty list.
        var query = await _elevStatusReportChangedItemRepository.GetAllAsync(
            query => { return query.Where(sr => sr.ElevStatusReportId == elevStatusReport); });
        await _elevStatusReportChangedItemRepository.DeleteAsync(query);
    }

    public virtual async Task<elev_status_report_changed_item>
        GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId)
    {
        return await _elevStatusReportChangedItemRepository.GetByIdAsync(elevStatusReportChangedItemId,
            cache => default);
    }

    public virtual async Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsAsync()
    {
        // The query is only built here. It runs inside the cache factory, so only when the
        // all-items key is missing. Rows are ordered by report id, then by Total in ascending
        // order.
        var query = from sp in _elevStatusReportChangedItemRepository.Table
            orderby sp.ElevStatusReportId, sp.Total
            select sp;

        return await _staticCacheManager.GetAsync(
            _staticCacheManager.PrepareKeyForDefaultCache(
                IxtetiaCacheKeysDefaults.ElevStatusReportChangedItemAllCacheKey),
            async () => await query.ToListAsync());
    }

    public virtual async Task<IList<elev_status_report_changed_item>>
        GetElevStatusReportChangedItemsByElevStatusReportIdAsync(int elevStatusReportId)
    {
        // The report id is passed as a key parameter, so each report is cached under its own key.
        // Within a report, rows come back with the largest Total first; totals 3, 9 and 5 are
        // returned as 9, 5, 3.
        var key = _staticCacheManager.PrepareKeyForDefaultCache(
            IxtetiaCacheKeysDefaults.ElevStatusReportChangedItemByElevStatusReportCacheKey, elevStatusReportId);

        return await _staticCacheManager.GetAsync(key,
            async () => await (from sp in _elevStatusReportChangedItemRepository.Table
                orderby sp.Total descending
                where sp.ElevStatusReportId == elevStatusReportId
                select sp).ToListAsync());
    }


    public virtual async Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
    {
        await _elevStatusReportChangedItemRepository.InsertAsync(elevStatusReportChangedItem);
    }


    public virtual async Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
    {
        await _elevStatusReportChangedItemRepository.UpdateAsync(elevStatusReportChangedItem);
    }

    #endregion
}
