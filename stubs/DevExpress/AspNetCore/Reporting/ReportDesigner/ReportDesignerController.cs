// Stand-in for DevExpress Reporting's ReportDesignerController: there is no designer, it says so.
using DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DevExpress.AspNetCore.Reporting.ReportDesigner
{
    /// <summary>Base of the designer controller: <c>{controller}/Invoke</c> answers 501.</summary>
    public abstract class ReportDesignerController : Controller
    {
        protected ReportDesignerController(IReportDesignerMvcControllerService controllerService)
        {
            ControllerService = controllerService;
        }

        protected IReportDesignerMvcControllerService ControllerService { get; }

        public virtual IActionResult Invoke()
        {
            return new ContentResult
            {
                StatusCode = StatusCodes.Status501NotImplemented,
                ContentType = "text/plain; charset=utf-8",
                Content = "The report designer is not available here."
            };
        }
    }
}
