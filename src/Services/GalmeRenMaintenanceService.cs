/*
 * Stores and queries galmeren_maintenance rows through one repository. It offers insert, update,
 * delete and lookup by id, plus a filtered, paged listing with the newest start first.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenMaintenanceService : IGalmeRenMaintenanceService
    {
        private readonly IRepository<galmeren_maintenance> _galmeRenMaintenanceRepository;

        public GalmeRenMaintenanceService(IRepository<galmeren_maintenance> galmeRenMaintenanceRepository)
        {
            _galmeRenMaintenanceRepository = galmeRenMaintenanceRepository;
        }

        public virtual async Task DeleteGalmeRenMaintenanceAsync(galmeren_maintenance galmeRenMaintenance)
        {
            await _galmeRenMaintenanceRepository.DeleteAsync(galmeRenMaintenance);
        }

        /// <summary>
        /// The range filters test different columns: rangeStartUtc is compared with
        /// MaintenanceStartDateUtc and rangeEndUtc with MaintenanceEndDateUtc. With both set, a
        /// record must start on or after the range start and end on or before the range end, so it
        /// lies wholly inside the range. One that starts inside but ends after rangeEndUtc is left
        /// out.
        /// </summary>
        public virtual async Task<IPagedList<galmeren_maintenance>> GetAllGalmeRenMaintenancesAsync(DateTime? rangeStartUtc = null, DateTime? rangeEndUtc = null, string searchText = null, bool? maintenanceFinished = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _galmeRenMaintenanceRepository.GetAllPagedAsync(query =>
            {
                if (maintenanceFinished.HasValue) query = query.Where(pr => pr.MaintenanceFinished == maintenanceFinished.Value);
                if (rangeStartUtc.HasValue)
                    query = query.Where(pr => pr.MaintenanceStartDateUtc >= rangeStartUtc.Value);

                if (rangeEndUtc.HasValue)
                    query = query.Where(pr => pr.MaintenanceEndDateUtc <= rangeEndUtc.Value);

                // The filter is skipped for null or empty text; otherwise Name or Description must
                // contain the text.
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                    pr.Description.Contains(searchText));
                }
                query = query.OrderByDescending(pr => pr.MaintenanceStartDateUtc);
                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<galmeren_maintenance> GetGalmeRenMaintenanceByIdAsync(int galmeRenMaintenanceId)
        {
            // The lambda gives a null cache key, so the row is read from the database on each
            // call.
            return await _galmeRenMaintenanceRepository.GetByIdAsync(galmeRenMaintenanceId, cache => default);
        }

        public virtual async Task InsertGalmeRenMaintenanceAsync(galmeren_maintenance galmeRenMaintenance)
        {
            await _galmeRenMaintenanceRepository.InsertAsync(galmeRenMaintenance);
        }

        public virtual async Task UpdateGalmeRenMaintenanceAsync(galmeren_maintenance galmeRenMaintenance)
        {
            await _galmeRenMaintenanceRepository.UpdateAsync(galmeRenMaintenance);
        }
    }
}
