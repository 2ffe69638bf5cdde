/*
 * Declares CRUD and a paged search for elev_warranty_maintenance_certificate records.
 */
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevWarrantyMaintenanceCertificateService
    {
        /// <summary>
        /// warrantyId is a string, while elevTypeId and elevReportId are ints defaulting to 0.
        /// startTime, endTime and title default to null, and paging to page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_warranty_maintenance_certificate>> GetAllElevWarrantyMaintenanceCertificatesAsync(int customerId = 0, string warrantyId = null, int elevTypeId = 0, DateTime? startTime = null, DateTime? endTime = null, int elevReportId = 0, string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_warranty_maintenance_certificate> GetElevWarrantyMaintenanceCertificateByIdAsync(int elevWarrantyMaintenanceCertificateId);

        Task InsertElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate);

        Task UpdateElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate);

        Task DeleteElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate);
    }
}
