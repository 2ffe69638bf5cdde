// Stand-in for DevExpress Reporting's web document viewer service: builds a registered report and exports it to PDF.
using DevExpress.XtraReports.UI;

namespace DevExpress.AspNetCore.Reporting.WebDocumentViewer.Native.Services
{
    /// <summary>Creates the report through <see cref="ReportFactory"/> and returns its PDF bytes.</summary>
    public class WebDocumentViewerMvcControllerService : IWebDocumentViewerMvcControllerService
    {
        public byte[] GetReportPdf(string reportName, int id)
        {
            var report = ReportFactory.Create(reportName, id);
            if (report == null)
                return null;
            using var stream = new MemoryStream();
            report.ExportToPdf(stream);
            return stream.ToArray();
        }
    }
}
