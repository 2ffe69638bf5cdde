/*
 * Declares operations on elev_status_report records and their elev_status_report_changed_item
 * rows: CRUD for both, a paged report search, and a changed-item list by report id. Its
 * changed-item fetch by id, insert, update and entity delete match
 * IElevStatusReportChangedItemService by signature.
 */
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
    public interface IElevStatusReportService
    {
        Task DeleteElevStatusReportAsync(elev_status_report elevStatusReport);

        Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

        /// <summary>
        /// Returns an IList, so one report id yields a collection of changed items rather than one.
        /// </summary>
        Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemByelevStatusReportIdAsync(int elevStatusReportId);

        /// <summary>
        /// The three trailing nullable bools each allow true, false or unset. The ids default to 0,
        /// the date range and searchTitle to null, and paging to page 0 sized int.MaxValue. Because
        /// the bools come last, named arguments are the way to set one without spelling out the
        /// paging values.
        /// </summary>
        Task<IPagedList<elev_status_report>> GetAllElevStatusReportsAsync(int contractId = 0, int customerId = 0, DateTime? createdOnFromUtc = null, DateTime? createdOnToUtc = null, string searchTitle = null, int pageIndex = 0, int pageSize = int.MaxValue, bool? isWarrentyElevator = null, bool? isMaintenanceElevator = null, bool? isNewElevator = null);

        Task<elev_status_report> GetElevStatusReportByIdAsync(int elevStatusReportId);

        Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId);

        Task InsertElevStatusReportAsync(elev_status_report elevStatusReport);

        Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);

        Task UpdateElevStatusReportAsync(elev_status_report elevStatusReport);

        Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem);
    }
}
