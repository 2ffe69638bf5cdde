/*
 * Makes DevExpress web document viewer requests reach a controller in this plugin's namespace; the
 * class adds no actions or state of its own and forwards the injected controller service unchanged
 * to WebDocumentViewerController.
 */
using DevExpress.AspNetCore.Reporting.WebDocumentViewer.Native.Services;
using DevExpress.AspNetCore.Reporting.WebDocumentViewer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Nop.Plugin.FenriNia.Ixtetia.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class CustomWebDocumentViewerController : WebDocumentViewerController
    {
        public CustomWebDocumentViewerController(IWebDocumentViewerMvcControllerService controllerService) : base(controllerService)
        {

        }
    }
}
