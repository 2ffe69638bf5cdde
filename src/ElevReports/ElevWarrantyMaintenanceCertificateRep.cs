/*
 * Produces the printed form of one warranty and maintenance certificate by id. The constructor
 * passes PrepareAsync to Load. PrepareAsync fetches the certificate, and on a non-positive id or a
 * missing record it sets the not-found state and stops. Otherwise it sets Title from the
 * certificate number and appends rows in a fixed order: plain fields, the header text and the
 * customer. Then come the company, elevator type and receipt report, each turned from an id into a
 * display value through its own service, and last a blank line and the two notes.
 */
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_warranty_maintenance_certificate record: the certificate's fields,
    /// its customer, company, elevator type and receipt report, the warranty and maintenance notes.
    /// </summary>
    public class ElevWarrantyMaintenanceCertificateRep : ElevReport
    {
        #region Ctor

        /// <summary>
        /// A constructor cannot await, so the lookup is wrapped in a lambda for Load; the id is
        /// captured as given and is checked only inside PrepareAsync.
        /// </summary>
        public ElevWarrantyMaintenanceCertificateRep(int id)
        {
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            // A zero or negative id never reaches the service and is treated like a missing
            // record, e.g. id 0 goes straight to SetRecordNotFound.
            var certificate = id > 0 ? await Resolve<IElevWarrantyMaintenanceCertificateService>().GetElevWarrantyMaintenanceCertificateByIdAsync(id) : null;
            if (certificate == null)
            {
                SetRecordNotFound(nameof(elev_warranty_maintenance_certificate), id);
                return;
            }

            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateNum", certificate.WarrantyMaintenanceCertificateNum);

            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.Title", certificate.Title);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateDateUtc", certificate.WarrantyMaintenanceCertificateDateUtc);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.Header", certificate.Header);
            await AddCustomerAsync(certificate.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.CustomerId", "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerEmail");
            // A CorporateId of 0 skips the lookup, and both that and an unknown id leave a null
            // name; AddFieldAsync is still called with that null, and the elevator type and
            // receipt report below work the same way.
            var elevCorporation = certificate.CorporateId > 0 ? await Resolve<IElevCorporationService>().GetElevCorporationByIdAsync(certificate.CorporateId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.CorporateId", elevCorporation?.Name);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ProjectName", certificate.ProjectName);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ProjectAddress", certificate.ProjectAddress);
            var elevType = certificate.ElevTypeId > 0 ? await Resolve<IElevTypeService>().GetElevTypeByIdAsync(certificate.ElevTypeId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ElevTypeId", elevType?.Name);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ElevatorsNumber", certificate.ElevatorsNumber);
            var elevReceiptReport = certificate.ElevReceiptReportId > 0 ? await Resolve<IElevReceiptReportService>().GetElevReceiptReportByIdAsync(certificate.ElevReceiptReportId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ElevReceiptReportId", elevReceiptReport?.ReportNumber);

            AddLine(string.Empty);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.WarrantyNote", certificate.WarrantyNote);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.MaintenanceNote", certificate.MaintenanceNote);
        }

        #endregion
    }
}
