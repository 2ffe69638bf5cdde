// Stand-in for DevExpress Reporting's IReportDesignerMvcControllerService: the service behind the report designer.
namespace DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services
{
    /// <summary>The report designer's service; the stand-in has no designer, so it holds nothing.</summary>
    public interface IReportDesignerMvcControllerService
    {
    }
}
