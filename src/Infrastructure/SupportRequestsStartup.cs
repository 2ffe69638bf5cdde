/*
 * Wires the plugin into the nopCommerce host. ConfigureServices registers the support-request,
 * elevator and contract services and model factories as scoped dependencies, sets up DevExpress
 * reporting, registers report classes by name and adds a global MVC filter. Configure then turns
 * on the DevExpress middleware and hands DevExpress a map of named connection strings built from
 * configuration. The host calls ConfigureServices while the container is still being assembled and
 * Configure later, while building the request pipeline, so every registration here exists before
 * any request is served.
 */
using DevExpress.AspNetCore;
using DevExpress.AspNetCore.Reporting;
using DevExpress.DataAccess;
using DevExpress.Drawing.Internal;
using DevExpress.XtraReports.UI;
using ElevReports;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Configuration;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Messages;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Nop.Plugin.FenriNia.Ixtetia.Infrastructure
{
    /// <summary>
    /// Represents object for the configuring services on application startup
    /// </summary>
    public class SupportRequestsStartup : INopStartup
    {
        /// <summary>
        /// Runs once at startup against the shared service collection and only records descriptors;
        /// nothing is resolved here. Every AddScoped gives one instance per request scope, so two
        /// resolves in the same request return the same object while different requests get
        /// different ones.
        /// </summary>
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // Interface-to-implementation pairs: consumers ask for the interface and the container
            // builds the class, pulling that class's own constructor dependencies from this same
            // collection. A dependency that is not registered anywhere only fails when the
            // dependent service is first resolved, not here.
            services.AddScoped<ICustomerImportService, CustomerImportService>();
            // Registered by concrete type only, so callers must inject the class itself; asking
            // for an interface would not find these three.
            services.AddScoped<SupportRequestService>();
            services.AddScoped<SupportRequestPublicModelFactory>();
            // Maps nop's IMessageTokenProvider to the plugin's provider. With Microsoft DI a
            // single resolve returns the last descriptor added for a service type. The host sorts
            // startups by Order, and this one's 9999 places it after lower-ordered startups, so
            // this mapping is the one single resolves receive.
            services.AddScoped<IMessageTokenProvider, SupportRequestsMessageTokenProvider>();
            // A separate descriptor for the concrete class. Within one scope, resolving
            // SupportRequestsMessageTokenProvider and resolving IMessageTokenProvider yield two
            // distinct instances, so state set on one is not seen through the other.
            services.AddScoped<SupportRequestsMessageTokenProvider>();
            services.AddScoped<SupportRequestsMessageService>();
            services.AddScoped<SupportRequestAdminModelFactory>();
            // The remaining entries follow the same pattern, each binding an interface to the
            // class of the same name without the leading I. A constructor that asks for one of
            // these interfaces is satisfied from here.
            services.AddScoped<IElevAdditionalWorkService, ElevAdditionalWorkService>();
            services.AddScoped<IGalmeRenContractValueService, GalmeRenContractValueService>();
            services.AddScoped<IGalmeRenGeneralConditionService, GalmeRenGeneralConditionService>();
            services.AddScoped<IGalmeRenInstallService, GalmeRenInstallService>();
            services.AddScoped<IGalmeRenMaintenanceService, GalmeRenMaintenanceService>();
            services.AddScoped<IGalmeRenPreparationWorkService, GalmeRenPreparationWorkService>();
            services.AddScoped<IGalmeRenPurposeOfContractService, GalmeRenPurposeOfContractService>();
            services.AddScoped<IGalmeRenSupplyService, GalmeRenSupplyService>();
            services.AddScoped<IGalmeRenWarrentyService, GalmeRenWarrentyService>();
            services.AddScoped<IElevBankService, ElevBankService>();
            services.AddScoped<IElevBuildTypeService, ElevBuildTypeService>();
            services.AddScoped<IElevChangedPartsAssayNoteService, ElevChangedPartsAssayNoteService>();
            services.AddScoped<IElevChangedPartsAssayService, ElevChangedPartsAssayService>();
            services.AddScoped<IElevContractExtensionService, ElevContractExtensionService>();
            services.AddScoped<IElevContractService, ElevContractService>();
            services.AddScoped<IElevCorporationService, ElevCorporationService>();
            services.AddScoped<IElevDismissalNoticeService, ElevDismissalNoticeService>();
            services.AddScoped<IElevDoorTypeService, ElevDoorTypeService>();
            services.AddScoped<IElevFinishingService, ElevFinishingService>();
            services.AddScoped<IElevGenCabinService, ElevGenCabinService>();
            services.AddScoped<IElevGenElevatorService, ElevGenElevatorService>();
            services.AddScoped<IElevGenEmergencySecurityService, ElevGenEmergencySecurityService>();
            services.AddScoped<IElevGenExternalDoorService, ElevGenExternalDoorService>();
            services.AddScoped<IElevGenExternalPlateService, ElevGenExternalPlateService>();
            services.AddScoped<IElevGenGuidsAndHookService, ElevGenGuidsAndHookService>();
            services.AddScoped<IElevGenInternalPlateService, ElevGenInternalPlateService>();
            services.AddScoped<IElevMachinePositionService, ElevMachinePositionService>();
            services.AddScoped<IElevMachineRoomSiteService, ElevMachineRoomSiteService>();
            services.AddScoped<IElevMachineTypeService, ElevMachineTypeService>();
            services.AddScoped<IElevMaintenanceCardService, ElevMaintenanceCardService>();
            services.AddScoped<IElevManufactureOfService, ElevManufactureOfService>();
            services.AddScoped<IElevMaterialRequestService, ElevMaterialRequestService>();
            services.AddScoped<IElevOperationDeviceService, ElevOperationDeviceService>();
            services.AddScoped<IElevOperationMethodService, ElevOperationMethodService>();
            services.AddScoped<IElevQuoteService, ElevQuoteService>();
            services.AddScoped<IElevQuoteModelFactory, ElevQuoteModelFactory>();
            services.AddScoped<IElevReceiptReportService, ElevReceiptReportService>();
            services.AddScoped<IElevStageMaterialsRequisitionService, ElevStageMaterialsRequisitionService>();
            services.AddScoped<IElevStageService, ElevStageService>();
            services.AddScoped<IElevStatusReportService, ElevStatusReportService>();
            services.AddScoped<IElevStopResonService, ElevStopResonService>();
            services.AddScoped<IElevTypeService, ElevTypeService>();
            services.AddScoped<IElevWarrantyCardService, ElevWarrantyCardService>();
            services.AddScoped<IElevAdminModelFactory, ElevAdminModelFactory>();
            services.AddScoped<IElevCorporationModelFactory, ElevCorporationModelFactory>();
            services.AddScoped<IElevMachinePositionModelFactory, ElevMachinePositionModelFactory>();
            services.AddScoped<IElevMachineRoomSiteModelFactory, ElevMachineRoomSiteModelFactory>();
            services.AddScoped<IElevOperationDeviceModelFactory, ElevOperationDeviceModelFactory>();
            services.AddScoped<IElevOperationMethodModelFactory, ElevOperationMethodModelFactory>();
            services.AddScoped<IElevBuildTypeModelFactory, ElevBuildTypeModelFactory>();
            services.AddScoped<IElevMachineTypeModelFactory, ElevMachineTypeModelFactory>();
            services.AddScoped<IElevDoorTypeModelFactory, ElevDoorTypeModelFactory>();
            services.AddScoped<IElevTypeModelFactory, ElevTypeModelFactory>();
            services.AddScoped<IElevStopResonModelFactory, ElevStopResonModelFactory>();
            services.AddScoped<IElevFinishingModelFactory, ElevFinishingModelFactory>();
            services.AddScoped<IElevBankModelFactory, ElevBankModelFactory>();
            services.AddScoped<IElevManufactureOfModelFactory, ElevManufactureOfModelFactory>();
            services.AddScoped<IElevAdditionalWorkModelFactory, ElevAdditionalWorkModelFactory>();
            services.AddScoped<IElevAdditionalWorkDetailService, ElevAdditionalWorkDetailService>();

            services.AddScoped<IGalmeRenGeneralConditionDetailService, GalmeRenGeneralConditionDetailService>();
            services.AddScoped<IGalmeRenGeneralConditionModelFactory, GalmeRenGeneralConditionModelFactory>();

            services.AddScoped<IGalmeRenPreparationWorkDetailService, GalmeRenPreparationWorkDetailService>();
            services.AddScoped<IGalmeRenPreparationWorkModelFactory, GalmeRenPreparationWorkModelFactory>();

            services.AddScoped<IElevChangedPartsAssayDetailService, ElevChangedPartsAssayDetailService>();
            services.AddScoped<IElevChangedPartsAssayModelFactory, ElevChangedPartsAssayModelFactory>();

            services.AddScoped<IElevChangedPartsAssayNoteDetailService, ElevChangedPartsAssayNoteDetailService>();
            services.AddScoped<IElevChangedPartsAssayNoteModelFactory, ElevChangedPartsAssayNoteModelFactory>();

            services.AddScoped<IElevContractModelFactory, ElevContractModelFactory>();
            services.AddScoped<IGalmeRenIntroDuctionService, GalmeRenIntroDuctionService>();
            services.AddScoped<IGalmeRenOpeningService, GalmeRenOpeningService>();
            services.AddScoped<IGalmeRenContractCopyService, GalmeRenContractCopyService>();

            services.AddScoped<IGalmeRenInstallModelFactory, GalmeRenInstallModelFactory>();
            services.AddScoped<IGalmeRenIntroDuctionModelFactory, GalmeRenIntroDuctionModelFactory>();
            services.AddScoped<IGalmeRenMaintenanceModelFactory, GalmeRenMaintenanceModelFactory>();
            services.AddScoped<IGalmeRenOpeningModelFactory, GalmeRenOpeningModelFactory>();
            services.AddScoped<IGalmeRenPurposeOfContractModelFactory, GalmeRenPurposeOfContractModelFactory>();
            services.AddScoped<IGalmeRenContractCopyModelFactory, GalmeRenContractCopyModelFactory>();
            services.AddScoped<IGalmeRenSupplyModelFactory, GalmeRenSupplyModelFactory>();
            services.AddScoped<IGalmeRenWarrentyModelFactory, GalmeRenWarrentyModelFactory>();
            services.AddScoped<IElevContractModelFactory, ElevContractModelFactory>();
            services.AddScoped<IGalmeRenContractValueDetailService, GalmeRenContractValueDetailService>();
            services.AddScoped<IGalmeRenContractValueModelFactory, GalmeRenContractValueModelFactory>();

            services.AddScoped<IElevStatusReportModelFactory, ElevStatusReportModelFactory>();
            services.AddScoped<IElevStatusReportChangedItemService, ElevStatusReportChangedItemService>();

            services.AddScoped<IElevGenGuidsAndHookProductService, ElevGenGuidsAndHookProductService>();
            services.AddScoped<IElevGenEmergencySecurityProductService, ElevGenEmergencySecurityProductService>();
            services.AddScoped<IElevGenGuidsAndHookModelFactory, ElevGenGuidsAndHookModelFactory>();
            services.AddScoped<IElevGenEmergencySecurityModelFactory, ElevGenEmergencySecurityModelFactory>();
            services.AddScoped<IElevGenCabinProductService, ElevGenCabinProductService>();
            services.AddScoped<IElevGenCabinModelFactory, ElevGenCabinModelFactory>();
            services.AddScoped<IElevGenExternalDoorModelFactory, ElevGenExternalDoorModelFactory>();
            services.AddScoped<IElevGenExternalPlateModelFactory, ElevGenExternalPlateModelFactory>();
            services.AddScoped<IElevGenInternalPlateModelFactory, ElevGenInternalPlateModelFactory>();
            services.AddScoped<IElevGenElevatorModelFactory, ElevGenElevatorModelFactory>();

            //Dismissal Notice Services
            services.AddScoped<IElevDismissalNoticeDetailService, ElevDismissalNoticeDetailService>();
            services.AddScoped<IElevDismissalNoticeModelFactory, ElevDismissalNoticeModelFactory>();

            services.AddScoped<IElevContractExtensionModelFactory, ElevContractExtensionModelFactory>();

            services.AddScoped<IElevContractExtensionValueModelFactory, ElevContractExtensionValueModelFactory>();

            //Receipt Report Services
            services.AddScoped<IElevContractExtensionValueService, ElevContractExtensionValueService>();
            services.AddScoped<IElevContractExtensionValueInstallmentsService, ElevContractExtensionValueInstallmentsService>();
            services.AddScoped<IElevReceiptReportPledgeService, ElevReceiptReportPledgeService>();
            services.AddScoped<IElevReceiptReportModelFactory, ElevReceiptReportModelFactory>();


            // Elevator Stage Service

            services.AddScoped<IElevStageModelFactory, ElevStageModelFactory>();
            services.AddScoped<IElevStageDetailService, ElevStageDetailService>();
            services.AddScoped<IElevStageStopService, ElevStageStopService>();
            services.AddScoped<IElevStageResumeService, ElevStageResumeService>();
            services.AddScoped<IElevResumeReasonService, ElevResumeReasonService>();
            services.AddScoped<IElevStageStopModelFactory, ElevStageStopModelFactory>();
            services.AddScoped<IElevStageResumeModelFactory, ElevStageResumeModelFactory>();
            services.AddScoped<IElevResumeReasonModelFactory, ElevResumeReasonModelFactory>();
            services.AddScoped<IElevStageMaterialsRequisitionDetailService, ElevStageMaterialsRequisitionDetailService>();
            services.AddScoped<IElevStageMaterialsRequisitionModelFactory, ElevStageMaterialsRequisitionModelFactory>();
            services.AddScoped<IElevMaterialRequestDetailService, ElevMaterialRequestDetailService>();
            services.AddScoped<IElevMaterialRequestModelFactory, ElevMaterialRequestModelFactory>();
            services.AddScoped<IElevStageTypeService, ElevStageTypeService>();
            services.AddScoped<IElevStageTypeModelFactory, ElevStageTypeModelFactory>();
            services.AddScoped<IElevStopTypeService, ElevStopTypeService>();
            services.AddScoped<IElevStopTypeModelFactory, ElevStopTypeModelFactory>();


            services.AddScoped<IElevDoorTypeService, ElevDoorTypeService>();
            services.AddScoped<IElevDoorTypeModelFactory, ElevDoorTypeModelFactory>();

            //Maintenance Card Service
            services.AddScoped<IElevMaintenanceCardService, ElevMaintenanceCardService>();
            services.AddScoped<IElevMaintenanceCardModelFactory, ElevMaintenanceCardModelFactory>();
            services.AddScoped<IElevMaintenanceContractService, ElevMaintenanceContractService>();
            services.AddScoped<IElevMaintenanceContractModelFactory, ElevMaintenanceContractModelFactory>();
            services.AddScoped<IElevMaintenanceContractValueService, ElevMaintenanceContractValueService>();
            services.AddScoped<IElevMaintenanceContractValueModelFactory, ElevMaintenanceContractValueModelFactory>();
            services.AddScoped<IElevMaintenanceContractValueDetailService, ElevMaintenanceContractValueDetailService>();

            //Warranty Maintenance  Certificate Service
            services.AddScoped<IElevWarrantyMaintenanceCertificateService, ElevWarrantyMaintenanceCertificateService>();
            services.AddScoped<IElevWarrantyMaintenanceCertificateModelFactory, ElevWarrantyMaintenanceCertificateModelFactory>();

            // Adds the DevExpress control services; it pairs with
            // application.UseDevExpressControls in Configure, and the web controls need both
            // halves.
            services.AddDevExpressControls();

            // Sets up the report designer and the web document viewer; the designer callback in
            // this block sets nothing.
            services.ConfigureReportingServices(configurator =>
            {
                configurator.ConfigureReportDesigner(designerConfigurator =>
                {

                });
                configurator.ConfigureWebDocumentViewer(viewerConfigurator =>
                {
                    // The cached report source builder keeps a built report document between
                    // viewer requests, so paging or exporting the same document does not rebuild
                    // it from its data each time.
                    viewerConfigurator.UseCachedReportSourceBuilder();
                });
            });
            // On any non-Windows OS the DevExpress drawing engine is switched to Skia, because the
            // default GDI+-based drawing is Windows-only; on Windows the default engine stays.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                DXDrawingEngine.ForceSkia();
            // A second pass over the same reporting configuration; its designer callback adds the
            // connection-strings provider below, and its viewer callback again selects the cached
            // report source builder.
            services.ConfigureReportingServices(configurator =>
            {
                configurator.ConfigureReportDesigner(designerConfigurator => {
                    // Lets the designer's data source wizard list connection strings from the
                    // application's configuration, so a report can refer to a connection by name
                    // instead of carrying the full string.
                    designerConfigurator.RegisterDataSourceWizardConfigFileConnectionStringsProvider();
                });
                configurator.ConfigureWebDocumentViewer(viewerConfigurator => {
                    viewerConfigurator.UseCachedReportSourceBuilder();
                });
            });
            // The reports the web document viewer serves by name (CustomWebDocumentViewer/Invoke?reportName=..&id=..).
            ReportFactory.Register(nameof(QuoteRep), id => new QuoteRep(id));
            // Each key comes from nameof, so it is the class name itself, e.g. "ContractRep";
            // renaming a report class changes the reportName value callers must pass. The lambda
            // is stored, not run here: each time it is invoked it builds a fresh report for the id
            // it receives.
            ReportFactory.Register(nameof(ContractRep), id => new ContractRep(id));
            ReportFactory.Register(nameof(ElevContractExtensionRep), id => new ElevContractExtensionRep(id));
            ReportFactory.Register(nameof(ReceiptReportRep), id => new ReceiptReportRep(id));
            ReportFactory.Register(nameof(ElevMaintenanceContractRep), id => new ElevMaintenanceContractRep(id));
            ReportFactory.Register(nameof(ElevMaintenanceCardRep), id => new ElevMaintenanceCardRep(id));
            ReportFactory.Register(nameof(ElevWarrantyMaintenanceCertificateRep), id => new ElevWarrantyMaintenanceCertificateRep(id));

            // Adds one filter instance to the global MVC filter list, so it runs for every
            // controller action in the application, not only this plugin's, and that same instance
            // serves all requests.
            services.Configure<MvcOptions>(config => config.Filters.Add(new SetSupportRequestCookieAttribute()));
        }

        /// <summary>
        /// Configure the using of added middleware
        /// </summary>
        /// <param name="application">Builder for configuring an application's request pipeline</param>
        public void Configure(IApplicationBuilder application)
        {
            // Adds the middleware that serves DevExpress client resources and endpoints to the
            // request pipeline.
            application.UseDevExpressControls();
            // Builds a standalone configuration instead of reading the host's. Later sources win
            // on duplicate keys: an environment variable named
            // ConnectionStrings__localhost_elev45_Connection_New overrides the in-memory entry,
            // which in turn overrides the same key in the appsettings file. reloadOnChange watches
            // the file, but values are read into a dictionary only once here, so later file edits
            // do not change the map passed below. AsEnumerable(true) yields keys relative to the
            // section, e.g. "localhost_elev45_Connection_New" rather than
            // "ConnectionStrings:localhost_elev45_Connection_New", and leaves out the section's
            // own entry; a missing section yields an empty sequence.
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> connectionStringsSection = new ConfigurationBuilder()
            .AddJsonFile(NopConfigurationDefaults.AppSettingsFilePath, optional: true, reloadOnChange: true)
            .AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:localhost_elev45_Connection_New"] = $"XpoProvider=MySql;server=localhost;port=3306;user id=root; password=<password>; database=elev45;persist security info=true;CharSet=utf8;"
            })
            .AddEnvironmentVariables()
            .Build().GetSection("ConnectionStrings").AsEnumerable(true);
            // Copies the name-to-string pairs into a dictionary and hands them to DevExpress data
            // access, so a data source that refers to a connection by name can find its string.
            // Configuration keys are unique within the section, so ToDictionary meets no
            // duplicates; an empty section assigns an empty map.
            DefaultConnectionStringProvider.AssignConnectionStrings(connectionStringsSection.ToDictionary(x => x.Key, x => x.Value));
        }

        /// <summary>
        /// Gets order of this startup configuration implementation
        /// </summary>
        public int Order => 9999;
    }
}
