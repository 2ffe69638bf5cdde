using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Cms;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Web.Framework.Menu;

namespace Nop.Plugin.FenriNia.Ixtetia
{
    /// <summary>
    /// Represents the plugin: its install and uninstall, its admin menu, its configuration page and
    /// its widgets
    /// </summary>
    public class IxtetiaPlugin : BasePlugin, IAdminMenuPlugin, IWidgetPlugin
    {
        #region Constants

        /// <summary>
        /// System name of the plugin (as in plugin.json); also the system name of its root menu node.
        /// </summary>
        public const string PLUGIN_SYSTEM_NAME = "FenriNia.Ixtetia";

        /// <summary>
        /// Menu titles are locale resource keys: this prefix followed by the node's system name.
        /// Where no text is stored for a key, the key itself is shown.
        /// </summary>
        public const string MENU_TITLE_RESOURCE_PREFIX = "Plugins.FenriNia.Ixtetia.Menu.";

        private const string GROUP_ICON_CLASS = "far fa-folder";
        private const string ITEM_ICON_CLASS = "far fa-dot-circle";

        #endregion

        #region Fields

        /// <summary>
        /// View component shown in each widget zone, by zone name. Every value is one of the view
        /// component names in IxtetiaDefaults; the zones are the platform's public ones
        /// (PublicWidgetZones.HeaderLinksAfter and PublicWidgetZones.ContentBefore).
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> _widgetViewComponents =
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
                ["header_links_after"] = IxtetiaDefaults.PUBLIC_WIDGET_VIEW_COMPONENT_NAME,
                ["content_before"] = IxtetiaDefaults.PUBLIC_SIGN_QUOTE_CONTRACT_PAY_INSTALMENT_VIEW_COMPONENT_NAME
            };

        /// <summary>
        /// The admin menu: one item per admin list screen of the plugin's controllers, grouped as
        /// the menu system names in IxtetiaDefaults group them.
        /// </summary>
        private static readonly MenuEntry _adminMenu = Group(PLUGIN_SYSTEM_NAME,
            Group(IxtetiaDefaults.MANAGE_QUOTES_CONTRACTS_DEPARTMENT,
                Item(IxtetiaDefaults.QUOTES_MENUITEM, "ElevQuote"),
                Group(IxtetiaDefaults.ContractsMenuItem,
                    Item(IxtetiaDefaults.INITIAL_ELEVCONTRACT_MENUITEM, "ElevContract"),
                    Item(IxtetiaDefaults.INITIAL_ELEVRECEIPTREPORT_MENUITEM, "ElevReceiptReport"),
                    Item(IxtetiaDefaults.INITIAL_ELEVCONTRACTVALUEDETAIL_LIST_MENUITEM, "GalmeRenContractValue", "ListPayments"),
                    Group(IxtetiaDefaults.INITIAL_ELEVCONTRACTEXTENSION_PARENT_NODE_MENUITEM,
                        Item(IxtetiaDefaults.INITIAL_ELEVCONTRACTEXTENSION_MENUITEM, "ElevContractExtension"),
                        Item(IxtetiaDefaults.INITIAL_ELEVCONTRACTEXTENSIONVALUE_MENUITEM, "ElevContractExtensionValue"))),
                Group(IxtetiaDefaults.CONTRACT_ARTICLES_GROUP_MENUITEM,
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENOPENING_MENUITEM, "GalmeRenOpening"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENINTRODUCTION_MENUITEM, "GalmeRenIntroduction"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENPURPOSEOFCONTRACT_MENUITEM, "GalmeRenPurposeOfContract"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENSUPPLY_MENUITEM, "GalmeRenSupply"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENINSTALL_MENUITEM, "GalmeRenInstall"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENCONTRACTVALUE_MENUITEM, "GalmeRenContractValue"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENWARRENTY_MENUITEM, "GalmeRenWarrenty"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENMAINTENANCE_MENUITEM, "GalmeRenMaintenance"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENPREPARATIONWORK_MENUITEM, "GalmeRenPreparationWork"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENGENERALCONDITION_MENUITEM, "GalmeRenGeneralCondition"),
                    Item(IxtetiaDefaults.CONTRACT_ARTICLE_GALMERENCONTRACTCOPY_MENUITEM, "GalmeRenContractCopy")),
                Group(IxtetiaDefaults.ELEVATOR_BUILD_MENUITEM,
                    Item(IxtetiaDefaults.INITIAL_ELEVGENELEVATOR_MENUITEM, "ElevGenElevator"),
                    Item(IxtetiaDefaults.INITIAL_ELEVGENCABIN_MENUITEM, "ElevGenCabin"),
                    Item(IxtetiaDefaults.INITIAL_ELEVGENEXTERNALDOOR_MENUITEM, "ElevGenExternalDoor"),
                    Item(IxtetiaDefaults.INITIAL_ELEVGENGUIDSANDHOOK_MENUITEM, "ElevGenGuidsAndHook"),
                    Item(IxtetiaDefaults.INITIAL_ELEVGENINTERNALPLATE_MENUITEM, "ElevGenInternalPlate"),
                    // Same text as INITIAL_GALMERENGENERALCONDITION_MENUITEM; the general
                    // conditions screen is listed under the contract articles by its own name.
                    Item(IxtetiaDefaults.INITIAL_ELEVGENEXTERNALPLATE_MENUITEM, "ElevGenExternalPlate"),
                    Item(IxtetiaDefaults.INITIAL_ELEVGENEMERGENCYSECURITY_MENUITEM, "ElevGenEmergencySecurity"),
                    Item(IxtetiaDefaults.INITIAL_ELEVADDITIONALWORK_MENUITEM, "ElevAdditionalWork"))),
            Group(IxtetiaDefaults.InstallaionsMenuItem,
                Item(IxtetiaDefaults.INITIAL_ELEVSTAGE_MENUITEM, "ElevStage"),
                Item(IxtetiaDefaults.INITIAL_ELEVSTAGEMATERIALSREQUISITION_MENUITEM, "ElevStageMaterialsRequisition"),
                Item(IxtetiaDefaults.INITIAL_ELEVSTAGESTOP_MENUITEM, "ElevStageStop"),
                Item(IxtetiaDefaults.INITIAL_ELEVSTAGERESUME_MENUITEM, "ElevStageResume"),
                Item(IxtetiaDefaults.INITIAL_ELEVSTAGETYPE_MENUITEM, "ElevStageType"),
                Item(IxtetiaDefaults.INITIAL_ELEVSTAGESTOPTYPE_MENUITEM, "ElevStopType")),
            Group(IxtetiaDefaults.MaintenanceMenuItem,
                Group(IxtetiaDefaults.ELEVMAINTENANCE_CONTRACT_MENUITEM_GROUP,
                    Item(IxtetiaDefaults.ELEVMAINTENANCE_CONTRACT_MENUITEM, "ElevMaintenanceContract"),
                    Item(IxtetiaDefaults.ELEVMAINTENANCE_CONTRACT_VALUE_MENUITEM, "ElevMaintenanceContractValue"),
                    Item(IxtetiaDefaults.ELEVMAINTENANCE_CONTRACT_VALUE_INSTALMENT_MENUITEM, "ElevMaintenanceContractValue", "ListPayments"),
                    Item(IxtetiaDefaults.WARRANTYMAINTENANCECERTIFICATE_CONTRACT_MENUITEM, "ElevWarrantyMaintenanceCertificate")),
                Item(IxtetiaDefaults.INITIAL_ELEVMAINTENANCECARD_MENUITEM, "ElevMaintenanceCard"),
                Item(IxtetiaDefaults.INITIAL_ELEVSTATUSREPORT_MENUITEM, "ElevStatusReport"),
                Item(IxtetiaDefaults.INITIAL_ELEVMATERIALREQUEST_MENUITEM, "ElevMaterialRequest"),
                Item(IxtetiaDefaults.INITIAL_ELEVCHANGEDPARTSASSAY_MENUITEM, "ElevChangedPartsAssay"),
                Item(IxtetiaDefaults.INITIAL_ELEVCHANGEDPARTSASSAYNOTE_MENUITEM, "ElevChangedPartsAssayNote"),
                Item(IxtetiaDefaults.INITIAL_ELEVDISMISSALNOTICE_MENUITEM, "ElevDismissalNotice")),
            Group(IxtetiaDefaults.CustomerSupportMenuItem,
                Item(IxtetiaDefaults.SupportRequestsAdminMenuItemSystemName, "SupportRequestAdmin")),
            Group(IxtetiaDefaults.INITIAL_DATA_MENUITEM,
                Item(IxtetiaDefaults.INITIAL_DATA_CORPORATION_MENUITEM, "ElevCorporation"),
                Item(IxtetiaDefaults.INITIAL_DATA_BANK_MENUITEM, "ElevBank"),
                Item(IxtetiaDefaults.INITIAL_DATA_BUILD_TYPE_MENUITEM, "ElevBuildType"),
                Item(IxtetiaDefaults.INITIAL_DATA_ELEV_TYPE_MENUITEM, "ElevType"),
                Item(IxtetiaDefaults.INITIAL_DATA_MACHINE_TYPE_MENUITEM, "ElevMachineType"),
                Item(IxtetiaDefaults.INITIAL_DATA_MACHINEPOSISION_MENUITEM, "ElevMachinePosition"),
                Item(IxtetiaDefaults.INITIAL_DATA_MACHINEROOM_SITE_MENUITEM, "ElevMachineRoomSite"),
                Item(IxtetiaDefaults.INITIAL_DATA_OPERATION_DEVICE_SITE_MENUITEM, "ElevOperationDevice"),
                Item(IxtetiaDefaults.INITIAL_DATA_OPERATION_METHOD_MENUITEM, "ElevOperationMethod"),
                Item(IxtetiaDefaults.INITIAL_DATA_DOOR_TYPE_MENUITEM, "ElevDoorType"),
                Item(IxtetiaDefaults.INITIAL_DATA_FINISHING_MENUITEM, "ElevFinishing"),
                Item(IxtetiaDefaults.INITIAL_DATA_MANUFACTOROF_MENUITEM, "ElevManufactureOf"),
                Item(IxtetiaDefaults.INITIAL_DATA_STOP_REASON_MENUITEM, "ElevStopReson"),
                Item(IxtetiaDefaults.INITIAL_DATA_RESUME_REASON_MENUITEM, "ElevResumeReason")),
            Group(IxtetiaDefaults.SETTINGS_MENUITEM,
                Item(IxtetiaDefaults.SETTINGS_CONFIGURATION_MENUITEM, "Ixtetia", "Configure"),
                Item(IxtetiaDefaults.ImportCustomersAdminMenuItemSystemName, "Import", "ImportSetting")));

        private readonly ILocalizationService _localizationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IWebHelper _webHelper;

        #endregion

        #region Ctor

        public IxtetiaPlugin(ILocalizationService localizationService,
            IPermissionService permissionService,
            ISettingService settingService,
            IWebHelper webHelper)
        {
            _localizationService = localizationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _webHelper = webHelper;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// A node of the admin menu as declared above: a group when it has children, a link to an
        /// admin action otherwise.
        /// </summary>
        private sealed record MenuEntry(string SystemName, string ControllerName, string ActionName, MenuEntry[] Children);

        private static MenuEntry Group(string systemName, params MenuEntry[] children) =>
            new(systemName, null, null, children);

        private static MenuEntry Item(string systemName, string controllerName, string actionName = "List") =>
            new(systemName, controllerName, actionName, Array.Empty<MenuEntry>());

        /// <summary>
        /// Builds the site map node of a menu entry and, below it, those of its children
        /// </summary>
        private async Task<SiteMapNode> PrepareSiteMapNodeAsync(MenuEntry entry)
        {
            var isGroup = entry.ControllerName == null;
            var node = new SiteMapNode
            {
                SystemName = entry.SystemName,
                Title = await _localizationService.GetResourceAsync(MENU_TITLE_RESOURCE_PREFIX + entry.SystemName),
                ControllerName = entry.ControllerName,
                ActionName = entry.ActionName,
                IconClass = isGroup ? GROUP_ICON_CLASS : ITEM_ICON_CLASS,
                Visible = true
            };

            if (!isGroup)
                node.RouteValues = new RouteValueDictionary { { "area", "Admin" } };

            foreach (var child in entry.Children)
                node.ChildNodes.Add(await PrepareSiteMapNodeAsync(child));

            return node;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a configuration page URL
        /// </summary>
        public override string GetConfigurationPageUrl()
        {
            return $"{_webHelper.GetStoreLocation()}Admin/Ixtetia/Configure";
        }

        /// <summary>
        /// Install the plugin: its permission records with their default role mappings, and its
        /// settings with their default values
        /// </summary>
        public override async Task InstallAsync()
        {
            await _permissionService.InstallPermissionsAsync(new SupportRequestsPermissionProvider());

            // The same defaults SettingMigration writes where a value is missing.
            await _settingService.SaveSettingAsync(new IxtetiaSettings
            {
                ShowCreateSupportRequestLink = true,
                QuoteAutomaticNumbering = true,
                QuoteStartNumber = "8000",
                InstallContractAutomaticNumbering = true,
                InstallContractStartNumber = "5000",
                MaintenanceContractAutomaticNumbering = true,
                MaintenanceContractStartNumber = "3000"
            });

            await base.InstallAsync();
        }

        /// <summary>
        /// Uninstall the plugin: its permission records and their role mappings. The setting
        /// service offers no way to delete settings, so the settings rows stay.
        /// </summary>
        public override async Task UninstallAsync()
        {
            await _permissionService.UninstallPermissionsAsync(new SupportRequestsPermissionProvider());

            await base.UninstallAsync();
        }

        /// <summary>
        /// Adds the plugin's node, with its groups and list screens below it, to the admin menu
        /// </summary>
        /// <param name="rootNode">Root node of the admin menu</param>
        public async Task ManageSiteMapAsync(SiteMapNode rootNode)
        {
            ArgumentNullException.ThrowIfNull(rootNode);

            rootNode.ChildNodes.Add(await PrepareSiteMapNodeAsync(_adminMenu));
        }

        /// <summary>
        /// Gets the widget zones the plugin shows a view component in
        /// </summary>
        public Task<IList<string>> GetWidgetZonesAsync()
        {
            return Task.FromResult<IList<string>>(_widgetViewComponents.Keys.ToList());
        }

        /// <summary>
        /// Gets the name of the view component that renders the plugin in a widget zone
        /// </summary>
        /// <param name="widgetZone">Name of the widget zone</param>
        /// <returns>The view component name, or null for a zone the plugin does not use</returns>
        public string GetWidgetViewComponentName(string widgetZone)
        {
            ArgumentNullException.ThrowIfNull(widgetZone);

            return _widgetViewComponents.TryGetValue(widgetZone, out var viewComponentName) ? viewComponentName : null;
        }

        #endregion
    }
}
