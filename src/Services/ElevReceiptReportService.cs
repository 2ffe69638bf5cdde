/*
 * Stores and reads receipt reports and the pledges attached to them, each through its own
 * nopCommerce repository, with plain insert, update, delete and lookup calls passed straight to
 * that repository. The listing method builds its query by adding one filter for each argument that
 * is set. The ready-to-sign lookup also reads contracts and contract value details, and returns a
 * report only when the customer's contract value details are all paid off.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevReceiptReportService : IElevReceiptReportService
    {
        #region Fields
        private readonly IRepository<elev_receipt_report> _elevReceiptReportRepository;
        private readonly IRepository<elev_receipt_report_pledge> _elevReceiptReportPledgeRepository;
        /// <summary>
        /// Only the ready-to-sign lookup reads these two repositories, as joins against the report
        /// table.
        /// </summary>
        private readonly IRepository<galmeren_contract_value_detail> _galmeRenContractValueDetailRepository;
        private readonly IRepository<elev_contract> _elevContractRepository;

        #endregion

        #region Ctor
        public ElevReceiptReportService(IRepository<elev_contract> elevContractRepository, IRepository<galmeren_contract_value_detail> galmeRenContractValueDetailRepository, IRepository<elev_receipt_report> elevReceiptReportRepository, IRepository<elev_receipt_report_pledge> elevReceiptReportPledgeRepository)
        {
            _elevReceiptReportRepository = elevReceiptReportRepository;
            _elevReceiptReportPledgeRepository = elevReceiptReportPledgeRepository;
            _elevContractRepository = elevContractRepository;
            _galmeRenContractValueDetailRepository = galmeRenContractValueDetailRepository;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Deletes only the report row; this method issues no pledge deletes, so pledges are
        /// removed separately through DeleteElevReceiptReportPledgeAsync.
        /// </summary>
        public virtual async Task DeleteElevReceiptReportAsync(elev_receipt_report elevReceiptReport)
        {
            await _elevReceiptReportRepository.DeleteAsync(elevReceiptReport);
        }

        public virtual async Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
        {
            await _elevReceiptReportPledgeRepository.DeleteAsync(elevReceiptReportPledge);
        }

        /// <summary>
        /// Returns every pledge whose ElevReceiptReportId matches, unpaged, passing no cache key
        /// and false for the deleted-rows flag; an unknown id gives an empty list.
        /// </summary>
        public virtual async Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByReceiptReportIdAsync(int elevReceiptReportId)
        {
            return await _elevReceiptReportPledgeRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevReceiptReportId == elevReceiptReportId);
            }, null, false);
        }

        /// <summary>
        /// Each argument left at its default (0, null or empty) adds no filter, and the filters
        /// that are set are combined with AND. With the default pageSize of int.MaxValue, all
        /// matches come back in one page.
        /// </summary>
        public virtual async Task<IPagedList<elev_receipt_report>> GetAllElevReceiptReportsAsync(int customerId = 0, int contractId = 0,
            string reportNumber = default, DateTime? startRangeUtc = default, DateTime? endRangeUtc = default,
            string searchText = default, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevReceiptReportRepository.GetAllPagedAsync(query =>
            {
                if (customerId != 0)
                {
                    query = query.Where(pr => pr.CustomerId == customerId);
                }
                if (contractId != 0)
                {
                    query = query.Where(pr => pr.ContractId == contractId);
                }
                // Contains matches a substring, so "12" finds report numbers such as "A-120" and
                // "312".
                if (!string.IsNullOrEmpty(reportNumber))
                {
                    query = query.Where(pr => pr.ReportNumber.Contains(reportNumber));
                }
                // Both bounds are inclusive: with a start of 1 March 00:00 and an end of 31 March
                // 00:00, a report dated 31 March 09:00 is left out.
                if (startRangeUtc.HasValue)
                {
                    query = query.Where(pr => pr.ReportDateUtc >= startRangeUtc.Value);
                }
                if (endRangeUtc.HasValue)
                {
                    query = query.Where(pr => pr.ReportDateUtc <= endRangeUtc.Value);
                }
                // The text needs to occur in only one of the four fields, so these tests are
                // combined with OR, not AND.
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Title.Contains(searchText)
                        || pr.PledgeTitle.Contains(searchText)
                        || pr.Header.Contains(searchText)
                        || pr.Footer.Contains(searchText)
                    );
                }
                return query;

            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Returning null from the cache-key function makes the repository skip its cache and read
        /// the row directly.
        /// </summary>
        public virtual async Task<elev_receipt_report> GetElevReceiptReportByIdAsync(int elevReceiptReportId)
        {
            return await _elevReceiptReportRepository.GetByIdAsync(elevReceiptReportId, cache => null);
        }
        /// <summary>
        /// Returns null if the customer has any unpaid contract value detail. Otherwise it returns
        /// the oldest report that the owner has approved and the customer has not yet approved.
        /// </summary>
        public virtual async Task<elev_receipt_report> GetReadyToSignReceiptReportByCustomerIdAsync(int customerId)
        {
            var Contract = _elevContractRepository.Table;
            var CVD = _galmeRenContractValueDetailRepository.Table;
            var ReceiptReport = _elevReceiptReportRepository.Table;

            // Contracts are linked to their value details through GalmeRenContractValueId. A
            // single row with PaidOff false, on any of the customer's contracts, blocks the
            // result.
            if (Contract
                .Join(
                    CVD, con => con.GalmeRenContractValueId, cvd => cvd.GalmeRenContractValueId,
                    (con, cvd) => new { con, cvd })
                .Where(h => h.con.CustomerId == customerId && h.cvd.PaidOff == false)
                .Select(h => h.cvd)
                .ToList().Count > 0)
                return null;

            // Reports are matched to contracts by ContractId, and both the contract and the report
            // must belong to the customer. Sorting by ReportDateUtc ascending makes the earliest
            // waiting report come first: if reports dated 2 May and 9 May both wait, the 2 May one
            // is returned, and if none wait, the result is null.
            return await Contract
                .Join(
                    ReceiptReport, con => con.Id, rr => rr.ContractId,
                    (con, rr) => new { con, rr })
                .Where(h => h.con.CustomerId == customerId && h.rr.CustomerId == customerId && h.rr.ApprovedByOwner == true && h.rr.ApprovedByCustomer == false)
                .OrderBy(h => h.rr.ReportDateUtc)
                .Select(h => h.rr)
                .FirstOrDefaultAsync();

        }

        public virtual async Task<elev_receipt_report_pledge> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId)
        {
            return await _elevReceiptReportPledgeRepository.GetByIdAsync(elevReceiptReportPledgeId, cache => null);
        }

        public virtual async Task InsertElevReceiptReportAsync(elev_receipt_report elevReceiptReport)
        {
            await _elevReceiptReportRepository.InsertAsync(elevReceiptReport);
        }

        public virtual async Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
        {
            await _elevReceiptReportPledgeRepository.InsertAsync(elevReceiptReportPledge);
        }

        public virtual async Task UpdateElevReceiptReportAsync(elev_receipt_report elevReceiptReport)
        {
            await _elevReceiptReportRepository.UpdateAsync(elevReceiptReport);
        }

        public virtual async Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
        {
            await _elevReceiptReportPledgeRepository.UpdateAsync(elevReceiptReportPledge);
        }
        #endregion
    }
}
