// Stand-in for DevExpress Reporting's report designer service.
namespace DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services
{
    /// <summary>The registered designer service; there is no designer behind it.</summary>
    public class ReportDesignerMvcControllerService : IReportDesignerMvcControllerService
    {
    }
}
