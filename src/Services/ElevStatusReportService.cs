using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Elev status report service
    /// </summary>
    public class ElevStatusReportService : IElevStatusReportService
    {
        #region Fields

        private readonly IRepository<elev_status_report> _elevStatusReportRepository;
        private readonly IRepository<elev_status_report_changed_item> _elevStatusReportChangedItemRepository;

        #endregion

        #region Ctor

        public ElevStatusReportService( IRepository<elev_status_report> elevStatusReportRepository,
            IRepository<elev_status_report_changed_item> elevStatusReportChangedItemRepository)
        {
            _elevStatusReportRepository = elevStatusReportRepository;
            _elevStatusReportChangedItemRepository = elevStatusReportChangedItemRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elev status report
        /// </summary>
        /// <param name="elevStatusReport">Elev status report</param>
        public virtual async Task DeleteElevStatusReportAsync(elev_status_report elevStatusReport)
        {

            await _elevStatusReportRepository.DeleteAsync(elevStatusReport);
        }
        /// <summary>
        /// Deletes a elev status report changed Item
        /// </summary>
        /// <param name="elevStatusReportChangedItem">Elev status report changed item</param>
        public virtual async Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
        {

            await _elevStatusReportChangedItemRepository.DeleteAsync(elevStatusReportChangedItem);
        }

        
        /// <summary>
        /// Gets the changed items of an elev status report
        /// </summary>
        /// <param name="elevStatusReportId">Elev status report identifier</param>
        /// <returns>Elev status report changed items</returns>
        public virtual async Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemByelevStatusReportIdAsync(int elevStatusReportId)
        {
            // Returns every changed item for the report with no paging or ordering; an unknown id
            // yields an empty list, not null.
            return await _elevStatusReportChangedItemRepository.Table
                .Where(rec => rec.ElevStatusReportId == elevStatusReportId).ToListAsync();
        }
        
        /// <summary>
        /// Gets elev status reports
        /// </summary>
        /// <param name="contractId">Contract identifier; 0 to load all records</param>
        /// <param name="customerId">Customer identifier; 0 to load all records</param>
        /// <param name="startRangeUtc">Status date from (UTC); null to load all records</param>
        /// <param name="endRangeUtc">Status date to (UTC); null to load all records</param>
        /// <param name="searchText">Search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <param name="isWarrentyElevator">Warranty elevator filter; null to load all records</param>
        /// <param name="isMaintenanceElevator">Maintenance elevator filter; null to load all records</param>
        /// <param name="isNewElevator">New elevator filter; null to load all records</param>
        /// <returns>elev status reports</returns>
        public virtual async Task<IPagedList<elev_status_report>> GetAllElevStatusReportsAsync(
          int contractId = 0, int customerId = 0, DateTime? startRangeUtc = null,
            DateTime? endRangeUtc = null, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue, bool? isWarrentyElevator = null,
            bool? isMaintenanceElevator = null,
            bool? isNewElevator = null)
        {
            // Filters are appended in sequence and the repository runs the composed query once, so
            // each filter narrows the previous result. The trailing false, false arguments make
            // the repository neither compute the total count nor skip deleted records for this
            // query.
            return await _elevStatusReportRepository.GetAllPagedAsync(query =>
            {

                // A null flag leaves the column unfiltered; true and false each restrict to
                // matching rows, so passing false is a real filter and not the same as "all".
                if (isWarrentyElevator != null)
                    query = query.Where(pr => pr.IsWarrentyElevator == isWarrentyElevator.Value);

                if (isMaintenanceElevator != null)
                    query = query.Where(pr => pr.IsMaintenanceElevator == isMaintenanceElevator.Value);

                if (isNewElevator != null)
                    query = query.Where(pr => pr.IsNewElevator == isNewElevator.Value);


                // Zero means "any contract", so a real record with contract id 0 can never be
                // selected on its own through this parameter.
                if (contractId != 0)
                    query = query.Where(pr => pr.ContractId == contractId);

                if (customerId != 0)
                    query = query.Where(pr => pr.CustomerId == customerId);

                // Both date bounds are inclusive and compared against UTC values, so callers must
                // convert local dates first. Passing only one bound gives an open range; a start
                // after the end returns an empty page.
                if (startRangeUtc != null)
                    query = query.Where(pr => pr.StatusDateUtc >= startRangeUtc.Value);

                if (endRangeUtc != null)
                    query = query.Where(pr => pr.StatusDateUtc <= endRangeUtc.Value);

                // Empty and null search text both skip the text filter. A match in any of the four
                // columns is enough, and case sensitivity depends on the database collation.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Title.Contains(searchText)
                        || pr.Problem.Contains(searchText)
                        || pr.ReasonOfMalfunction.Contains(searchText)
                       || pr.CustomerName.Contains(searchText));

                // Ordering comes last so it applies to the fully filtered set; a stable order is
                // needed for paging to give consistent pages, with newest reports first.
                query = query.OrderByDescending(pr => pr.StatusDateUtc);

                return query;
            }, pageIndex, pageSize, false, false);
        }


        /// <summary>
        /// Gets a elev status report by id
        /// </summary>
        /// <param name="elevStatusReportId">Elev status report</param>
        public virtual async Task<elev_status_report> GetElevStatusReportByIdAsync(int elevStatusReportId)
        {
            // The cache key factory returns default, so no cache key is built and the record is
            // read from the database on each call.
            return await _elevStatusReportRepository.GetByIdAsync(elevStatusReportId, cache => default);
        }

        /// <summary>
        /// Gets a elev status report changed item by item id
        /// </summary>
        /// <param name="elevStatusReportChangedItemId">Elev status report changed item id</param>
        public virtual async Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId)
        {
            // As with reports, no cache key is supplied, so every lookup reaches the database.
            return await _elevStatusReportChangedItemRepository.GetByIdAsync(elevStatusReportChangedItemId, cache => default);
        }

        /// <summary>
        /// Inserts a elev status report
        /// </summary>
        /// <param name="elevStatusReport">Elev status report</param>

        public virtual async Task InsertElevStatusReportAsync(elev_status_report elevStatusReport)
        {

            await _elevStatusReportRepository.InsertAsync(elevStatusReport);
        }

        /// <summary>
        /// Inserts a elev status report changed Item
        /// </summary>
        /// <param name="elevStatusReportChangedItem">Elev status report changed item</param>

        public virtual async Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
        {
            await _elevStatusReportChangedItemRepository.InsertAsync(elevStatusReportChangedItem);
        }
        /// <summary>
        /// Updates the elev status report 
        /// </summary>
        /// <param name="elevStatusReport">Elev status report</param>
        
        public virtual async Task UpdateElevStatusReportAsync(elev_status_report elevStatusReport)
        {
            await _elevStatusReportRepository.UpdateAsync(elevStatusReport);
        }
        /// <summary>
        /// Updates the elev status report changed Item
        /// </summary> 
        /// <param name="elevStatusReportChangedItem">Elev status report changed item</param>
        public virtual async Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
        {
            await _elevStatusReportChangedItemRepository.UpdateAsync(elevStatusReportChangedItem);
        }





        #endregion
    }
}
