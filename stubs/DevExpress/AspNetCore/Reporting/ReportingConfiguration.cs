// Stand-in for DevExpress Reporting's ConfigureReportingServices and its configuration builders: they record what they are told.
using Microsoft.Extensions.DependencyInjection;

namespace DevExpress.AspNetCore.Reporting
{
    /// <summary>What the reporting configuration was told; one instance per service collection, registered as a singleton.</summary>
    public class ReportingConfiguration
    {
        /// <summary>Set by <see cref="ReportDesignerConfigurationBuilder.RegisterDataSourceWizardConfigFileConnectionStringsProvider"/>.</summary>
        public bool DataSourceWizardConfigFileConnectionStringsProviderRegistered { get; set; }

        /// <summary>Set by <see cref="WebDocumentViewerConfigurationBuilder.UseCachedReportSourceBuilder"/>.</summary>
        public bool CachedReportSourceBuilderUsed { get; set; }
    }

    public class ReportingConfigurationBuilder
    {
        private readonly ReportingConfiguration _configuration;

        internal ReportingConfigurationBuilder(ReportingConfiguration configuration)
        {
            _configuration = configuration;
        }

        public ReportingConfigurationBuilder ConfigureReportDesigner(Action<ReportDesignerConfigurationBuilder> configure)
        {
            configure(new ReportDesignerConfigurationBuilder(_configuration));
            return this;
        }

        public ReportingConfigurationBuilder ConfigureWebDocumentViewer(Action<WebDocumentViewerConfigurationBuilder> configure)
        {
            configure(new WebDocumentViewerConfigurationBuilder(_configuration));
            return this;
        }
    }

    public class ReportDesignerConfigurationBuilder
    {
        private readonly ReportingConfiguration _configuration;

        internal ReportDesignerConfigurationBuilder(ReportingConfiguration configuration)
        {
            _configuration = configuration;
        }

        public ReportDesignerConfigurationBuilder RegisterDataSourceWizardConfigFileConnectionStringsProvider()
        {
            // This only records the call; the DevExpress method registers a provider that gives
            // the data source wizard the connection strings from the application's configuration
            // file.
            _configuration.DataSourceWizardConfigFileConnectionStringsProviderRegistered = true;
            return this;
        }
    }

    public class WebDocumentViewerConfigurationBuilder
    {
        private readonly ReportingConfiguration _configuration;

        internal WebDocumentViewerConfigurationBuilder(ReportingConfiguration configuration)
        {
            _configuration = configuration;
        }

        public WebDocumentViewerConfigurationBuilder UseCachedReportSourceBuilder()
        {
            // This only sets a flag; in DevExpress the call switches the document viewer to its
            // cached report source builder.
            _configuration.CachedReportSourceBuilderUsed = true;
            return this;
        }
    }

    public static class ReportingServiceCollectionExtensions
    {
        /// <summary>Runs <paramref name="configure"/> against the collection's <see cref="ReportingConfiguration"/>, adding it on first use.</summary>
        public static IServiceCollection ConfigureReportingServices(this IServiceCollection services, Action<ReportingConfigurationBuilder> configure)
        {
            var configuration = services
                .Where(d => d.ServiceType == typeof(ReportingConfiguration) && !d.IsKeyedService)
                .Select(d => d.ImplementationInstance)
                .OfType<ReportingConfiguration>()
                .LastOrDefault();
            if (configuration == null)
            {
                configuration = new ReportingConfiguration();
                services.AddSingleton(configuration);
            }
            configure(new ReportingConfigurationBuilder(configuration));
            return services;
        }
    }
}
