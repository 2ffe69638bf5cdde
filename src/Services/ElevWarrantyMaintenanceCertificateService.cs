/*
 * Wraps one repository of warranty and maintenance certificate records and exposes search, lookup
 * by id, insert, update and delete over it. Every method hands its work straight to the repository
 * and adds no checks or state of its own. The search method builds an optional chain of filters
 * inside the callback it passes to the repository. That chain ends with an ordering, and the
 * repository then applies the paging.
 */
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevWarrantyMaintenanceCertificateService : IElevWarrantyMaintenanceCertificateService
    {
        #region Fields

        /// <summary>
        /// The only data source for this service, assigned once in the constructor.
        /// </summary>
        private readonly IRepository<elev_warranty_maintenance_certificate> _elevWarrantyMaintenanceCertificateRepository;

        #endregion

        #region Ctor

        public ElevWarrantyMaintenanceCertificateService(IRepository<elev_warranty_maintenance_certificate> elevWarrantyMaintenanceCertificateRepository)
        {
            _elevWarrantyMaintenanceCertificateRepository = elevWarrantyMaintenanceCertificateRepository;
        }

        #endregion


        /// <summary>
        /// Gets all entry
        /// </summary>
        /// <param name="customerId">Customer ID</param>
        /// <param name="searchText">Search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Warranty and maintenance certificates</returns>
        public virtual async Task<IPagedList<elev_warranty_maintenance_certificate>> GetAllElevWarrantyMaintenanceCertificatesAsync(int customerId = 0,
            string warrantyMaintenanceCertificateNum = null, int elevatorTypeId = 0,
            DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, int elevReceiptReportId = 0, string searchText = null, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The date range arguments narrow the result by creation time.
            return await _elevWarrantyMaintenanceCertificateRepository.GetAllPagedAsync(query =>
            {


                //filter by date range
                if (startRangeUtc.HasValue)
                    query = query.Where(pr => startRangeUtc.Value <= pr.CreatedOnUtc);
                // Both date bounds are inclusive and compare the full time, so an end value at
                // midnight drops rows created later that same day.
                if (endRangeUtc.HasValue)
                    query = query.Where(pr => endRangeUtc.Value >= pr.CreatedOnUtc);

                //filter by customer
                if (customerId != 0)
                {
                    // A customerId of zero means no customer filter; any other value must match
                    // exactly.
                    query = query
                        .Where(pr => pr.CustomerId == customerId);
                }

                //filter by receipt report
                if (elevReceiptReportId != 0)
                {
                    // As with the customer filter, zero skips this filter and any other id must
                    // match exactly.
                    query = query
                        .Where(pr => pr.ElevReceiptReportId == elevReceiptReportId);
                }

                // The elevatorTypeId argument is compared against the record's ElevTypeId column.
                if (elevatorTypeId != 0)
                {
                    query = query
                        .Where(pr => pr.ElevTypeId == elevatorTypeId);
                }

                if (!string.IsNullOrEmpty(warrantyMaintenanceCertificateNum))
                {
                    // This is a substring match rather than an equality test, so a partial
                    // certificate number returns every certificate whose number contains it. A
                    // null or empty argument skips this filter.
                    query = query
                        .Where(pr => pr.WarrantyMaintenanceCertificateNum.Contains(warrantyMaintenanceCertificateNum));
                }

                //filter by searchText
                if (!string.IsNullOrEmpty(searchText))
                {
                    // A row is kept if any one of the four text fields contains the search text.
                    query = query
                        .Where(pr => pr.Title.Contains(searchText) || pr.Header.Contains(searchText)
                                                                    || pr.WarrantyNote.Contains(searchText) || pr.MaintenanceNote.Contains(searchText));
                }

                // The ordering comes after all filters, so each page is cut from the newest-first
                // list. Rows with equal creation times have no further ordering.
                query = query.OrderByDescending(pr => pr.CreatedOnUtc);

                // The query is returned without being run; the repository pages it using pageIndex
                // and pageSize. With the default pageSize of int.MaxValue, all matches arrive as a
                // single page.
                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a entry
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificateId">The certificate identifier</param>
        /// <returns>Warranty and maintenance certificate</returns>
        public virtual async Task<elev_warranty_maintenance_certificate> GetElevWarrantyMaintenanceCertificateByIdAsync(int elevWarrantyMaintenanceCertificateId)
        {
            // Returns whatever the repository yields for this id.
            return await _elevWarrantyMaintenanceCertificateRepository.GetByIdAsync(elevWarrantyMaintenanceCertificateId, cache => null);
        }

        /// <summary>
        /// Inserts a entry
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificate">Warranty and maintenance certificate</param>
        public virtual async Task InsertElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate)
        {
            // Passes the entity to the repository unchanged, with no validation.
            await _elevWarrantyMaintenanceCertificateRepository.InsertAsync(elevWarrantyMaintenanceCertificate);
        }


        /// <summary>
        /// Updates the entry
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificate">The warranty and maintenance certificate</param>
        public virtual async Task UpdateElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate)
        {
            await _elevWarrantyMaintenanceCertificateRepository.UpdateAsync(elevWarrantyMaintenanceCertificate);
        }

        /// <summary>
        /// Deletes a warranty and maintenance certificate
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificate">The warranty and maintenance certificate</param>
        public virtual async Task DeleteElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate)
        {
            // Removes the given entity through the repository and does not touch any related
            // records.
            await _elevWarrantyMaintenanceCertificateRepository.DeleteAsync(elevWarrantyMaintenanceCertificate);
        }



    }

}
