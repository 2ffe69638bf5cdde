/*
 * Declares asynchronous insert, update, delete, read-by-identifier and paged search operations for
 * galmeren_maintenance records.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenMaintenanceService
    {
        Task DeleteGalmeRenMaintenanceAsync(galmeren_maintenance galmeRenMaintenance);

        /// <summary>
        /// Optional UTC range bounds, search text and a nullable maintenanceFinished flag come
        /// before the paging values, and pageSize defaults to int.MaxValue.
        /// </summary>
        Task<IPagedList<galmeren_maintenance>> GetAllGalmeRenMaintenancesAsync(DateTime? rangeStartUtc = null, DateTime? rangeEndUtc = null, string searchText = null, bool? maintenanceFinished = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_maintenance> GetGalmeRenMaintenanceByIdAsync(int galmeRenMaintenanceId);

        Task InsertGalmeRenMaintenanceAsync(galmeren_maintenance galmeRenMaintenance);

        Task UpdateGalmeRenMaintenanceAsync(galmeren_maintenance galmeRenMaintenance);
    }
}
