// Stand-in for DevExpress Reporting's IWebDocumentViewerMvcControllerService: the service behind the web document viewer.
namespace DevExpress.AspNetCore.Reporting.WebDocumentViewer.Native.Services
{
    /// <summary>Makes the PDF the web document viewer shows.</summary>
    public interface IWebDocumentViewerMvcControllerService
    {
        /// <summary>The PDF of report <paramref name="reportName"/> for record <paramref name="id"/>; null when no such report is registered.</summary>
        byte[] GetReportPdf(string reportName, int id);
    }
}
