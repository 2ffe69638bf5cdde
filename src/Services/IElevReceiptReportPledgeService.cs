/*
 * Declares storage operations for elev_receipt_report_pledge rows: insert, update, delete by
 * entity or by int key, fetch by id, fetch all, and fetch by parent report id.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Extenstions;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevReceiptReportPledgeService
{
    Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);

    /// <summary>
    /// Takes an int instead of an entity. IElevReceiptReportService declares only the entity-based
    /// pledge delete.
    /// </summary>
    Task DeleteElevReceiptReportPledgesAsync(int elevReceiptReport);

    Task<elev_receipt_report_pledge> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId);

    Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesAsync();

    Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByElevReceiptReportIdAsync(int elevReceiptReportId);

    Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);

    Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);
}
