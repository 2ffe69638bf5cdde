/*
 * Declares operations on elev_receipt_report records and their elev_receipt_report_pledge rows:
 * CRUD for both, a paged report search, a pledge list by report id, and a per-customer lookup of
 * one report. Its pledge-by-report fetch has the same signature as the one on
 * IElevReceiptReportPledgeService but a different method name.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevReceiptReportService
    {
        Task DeleteElevReceiptReportAsync(elev_receipt_report elevReceiptReport);

        Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);

        Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByReceiptReportIdAsync(int elevReceiptReportId);

        /// <summary>
        /// Filters default via default, which is null for string and DateTime?, and 0 for the int
        /// ids. Paging defaults to page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_receipt_report>> GetAllElevReceiptReportsAsync(int clientId = 0, int contractId = 0, string reportNumber = default, DateTime? createdFromUtc = default, DateTime? createdToUtc = default, string title = default, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_receipt_report> GetElevReceiptReportByIdAsync(int elevReceiptReportId);

        /// <summary>
        /// Returns one report, not a list, for the customer id given.
        /// </summary>
        Task<elev_receipt_report> GetReadyToSignReceiptReportByCustomerIdAsync(int customerId);

        Task<elev_receipt_report_pledge> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId);

        Task InsertElevReceiptReportAsync(elev_receipt_report elevReceiptReport);

        Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);

        Task UpdateElevReceiptReportAsync(elev_receipt_report elevReceiptReport);

        Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);
    }
}
