/*
 * Declares storage operations for elev_status_report_changed_item rows: insert, update, delete by
 * entity or by int key, fetch by id, fetch all, and fetch by parent status report id.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevStatusReportChangedItemService
{
    Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

    /// <summary>
    /// Int-keyed delete; IElevStatusReportService declares only the entity-based one.
    /// </summary>
    Task DeleteElevStatusReportChangedItemsAsync(int elevStatusReport);

    Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId);

    Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsAsync();

    /// <summary>
    /// Same parameter and return types as GetElevStatusReportChangedItemByelevStatusReportIdAsync
    /// on IElevStatusReportService.
    /// </summary>
    Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsByElevStatusReportIdAsync(int elevStatusReportId);

    Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

    Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);
}
