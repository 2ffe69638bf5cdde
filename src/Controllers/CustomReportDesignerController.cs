/*
 * Exposes the DevExpress report designer endpoints in this plugin; the class adds no behaviour and
 * hands the injected controller service unchanged to ReportDesignerController.
 */
using DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services;
using DevExpress.AspNetCore.Reporting.ReportDesigner;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class CustomReportDesignerController : ReportDesignerController
    {
        public CustomReportDesignerController(IReportDesignerMvcControllerService controllerService) : base(controllerService)
        {

        }
    }
}
