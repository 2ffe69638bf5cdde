// Stand-in for DevExpress Reporting's WebDocumentViewerController: serves a report as a PDF.
using DevExpress.AspNetCore.Reporting.WebDocumentViewer.Native.Services;
using Microsoft.AspNetCore.Mvc;

namespace DevExpress.AspNetCore.Reporting.WebDocumentViewer
{
    /// <summary>
    /// Base of the viewer controller. <c>{controller}/Invoke?reportName=QuoteRep&amp;id=5</c>
    /// answers with the PDF of the report registered under that name, or 404 when there is none.
    /// </summary>
    public abstract class WebDocumentViewerController : Controller
    {
        protected WebDocumentViewerController(IWebDocumentViewerMvcControllerService controllerService)
        {
            ControllerService = controllerService;
        }

        protected IWebDocumentViewerMvcControllerService ControllerService { get; }

        public virtual IActionResult Invoke(string reportName, int id)
        {
            var pdf = ControllerService.GetReportPdf(reportName, id);
            if (pdf == null)
                return NotFound();
            return File(pdf, "application/pdf");
        }
    }
}
