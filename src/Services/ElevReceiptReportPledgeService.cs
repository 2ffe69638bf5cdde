/*
 * Stores and reads the pledge rows that belong to elevator receipt reports through the nopCommerce
 * repository. The two list reads go through the static cache, one entry for all pledges and one
 * per report id, each filled from the database on a miss. Inserts, updates and deletes go straight
 * to the repository.
 */
#region

using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Extenstions;
using Nop.Services.Localization;

#endregion

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public class ElevReceiptReportPledgeService : IElevReceiptReportPledgeService
{
    #region Fields

    private readonly IStaticCacheManager _staticCacheManager;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Holds the pledge rows; each row carries its report id and a DisplayOrder within that report.
    /// </summary>
    private readonly IRepository<elev_receipt_report_pledge> _elevReceiptReportPledgeRepository;

    #endregion

    #region Ctor

    public ElevReceiptReportPledgeService(IStaticCacheManager staticCacheManager, ILocalizationService localizationService, IRepository<elev_receipt_report_pledge> elevReceiptReportPledgeRepository)
    {
        _staticCacheManager = staticCacheManager;
        _localizationService = localizationService;
        _elevReceiptReportPledgeRepository = elevReceiptReportPledgeRepository;
    }

    #endregion

    #region Methods

    public virtual async Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeRepository.DeleteAsync(elevReceiptReportPledge);
    }

    /// <summary>
    /// Loads every pledge whose ElevReceiptReportId equals the argument and deletes them together;
    /// a report with no pledges gives an empty list to delete.
    /// </summary>
    public virtual async Task DeleteElevReceiptReportPledgesAsync(int elevReceiptReport)
    {
        var elevReceiptReportPledges = await _elevReceiptReportPledgeRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevReceiptReportId == elevReceiptReport);
            }
        );

        await _elevReceiptReportPledgeRepository.DeleteAsync(elevReceiptReportPledges);
    }

    public virtual async Task<elev_receipt_report_pledge> GetElevReceiptReportPledgeByIdAsync(
        int elevReceiptReportPledgeId)
    {
        return await _elevReceiptReportPledgeRepository.GetByIdAsync(elevReceiptReportPledgeId, cache => default);
    }


    /// <summary>
    /// The query is only defined here and runs only when the cache has no entry under the
    /// all-pledges key; rows come grouped by report id, then by DisplayOrder within each report.
    /// </summary>
    public virtual async Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesAsync()
    {
        var query = from sp in _elevReceiptReportPledgeRepository.Table
            orderby sp.ElevReceiptReportId, sp.DisplayOrder
            select sp;

        return await _staticCacheManager.GetAsync(
            _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevReceiptReportPledgeAllCacheKey), async () =>
            {
                return (await query.ToListAsync());
            });
    }

    public virtual async Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByElevReceiptReportIdAsync(int elevReceiptReportId)
    {
        // The report id is part of the key, so each report's pledges sit in their own cache entry;
        // on a miss they are loaded in DisplayOrder.
        var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevReceiptReportPledgeByElevReceiptReportCacheKey,
            elevReceiptReportId);
        // A cached list is returned as stored, so later reads for the same report id don't query
        // the table again while the entry exists.
        return await _staticCacheManager.GetAsync(key, async () =>
        {
            var query = from sp in _elevReceiptReportPledgeRepository.Table
                orderby sp.DisplayOrder
                where sp.ElevReceiptReportId == elevReceiptReportId
                select sp;

            return await query.ToListAsync();
        });
    }

    public virtual async Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeRepository.InsertAsync(elevReceiptReportPledge);
    }

    /// <summary>
    /// Updates the ElevReceiptReportPledge
    /// </summary>
    /// <param name="elevReceiptReportPledge">ElevReceiptReportPledge</param>
    public virtual async Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeRepository.UpdateAsync(elevReceiptReportPledge);
    }

    #endregion
}
