// Stand-in for DevExpress's AddDevExpressControls and UseDevExpressControls.
using DevExpress.AspNetCore.Reporting.QueryBuilder.Native.Services;
using DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services;
using DevExpress.AspNetCore.Reporting.WebDocumentViewer.Native.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace DevExpress.AspNetCore
{
    public static class DevExpressControlsExtensions
    {
        /// <summary>Registers the services the viewer, designer and query builder controllers take.</summary>
        public static IServiceCollection AddDevExpressControls(this IServiceCollection services)
        {
            services.TryAddSingleton<IWebDocumentViewerMvcControllerService, WebDocumentViewerMvcControllerService>();
            services.TryAddSingleton<IReportDesignerMvcControllerService, ReportDesignerMvcControllerService>();
            services.TryAddSingleton<IQueryBuilderMvcControllerService, QueryBuilderMvcControllerService>();
            return services;
        }

        /// <summary>The real one serves the controls' scripts; there are none here, so it adds nothing.</summary>
        public static IApplicationBuilder UseDevExpressControls(this IApplicationBuilder app) => app;
    }
}
