/*
 * Holds the shared names, numbers and cache keys that the plugin's other code looks things up by:
 * view component names, message template system names, admin menu system names, role names, route
 * names, customer tab numbers, attribute keys, scheduled task type and name pairs, and cache key
 * templates with their removal prefixes. Nothing here holds state. Every member is either a
 * compile-time const or a static read-only property that returns a literal or builds a new
 * CacheKey. Code that registers an item and code that later finds it should both read the same
 * member, because matching is done on the string, and several strings here repeat across members.
 */
using Nop.Core.Caching;

namespace Nop.Plugin.FenriNia.Ixtetia
{
    /// <summary>
    /// Declared as an ordinary class but has no instance members, so every value is reached through
    /// the type name and no instance is needed.
    /// </summary>
    public class IxtetiaDefaults
    {
        /// <summary>
        /// View component names are matched as plain strings against the name each component
        /// declares, so each value must equal its component's name exactly, capitalization
        /// included.
        /// </summary>
        public const string ADMIN_WIDGET_VIEW_COMPONENT_NAME = "SupportRequestsPriority";
        public const string ADMIN_WIDGET_PRODUCT_VIEW_COMPONENT_NAME = "AddInstallFeeAndProductUseIn";
        /// <summary>
        /// Gets a name of view component for displaying plugin in public store
        /// </summary>
        public const string PUBLIC_WIDGET_VIEW_COMPONENT_NAME = "SupportRequestsCreateLink";
        /// <summary>
        /// Unlike the constant's name, the value ends in Model rather than VIEW_COMPONENT_NAME, so
        /// the component it refers to must carry exactly this text.
        /// </summary>
        public const string PUBLIC_SIGN_QUOTE_CONTRACT_PAY_INSTALMENT_VIEW_COMPONENT_NAME = "SignQuoteContractPayInstalmentModel";

        /// <summary>
        /// These two values are lower-case copies of their own constant names, unlike the
        /// PascalCase widget names above, and the components they refer to must use this exact
        /// text.
        /// </summary>
        public const string ADMIN_ADDRESS_ADD_LATITUDE_LOGITUDE_PICTURE_VIEW_COMPONENT_NAME = "admin_address_add_latitude_logitude_picture_view_component_name";

        public const string ADMIN_CUSTOMER_ADD_ID_EMPID_ISEMPLOYYE_MANAGERID_VIEW_COMPONENT_NAME = "admin_customer_add_id_empid_isemployye_managerid_view_component_name";

        /// <summary>
        /// Message template system names. A template is found by its full string, so the code that
        /// creates a template and the code that sends it must use the same constant here. Renaming
        /// a value leaves templates already created under the old text unmatched.
        /// </summary>
        public const string NOTIFY_CUSTOMER_THANKS_FOR_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_customer_thanks_for_sign_maintenance_visit_template";
        public const string NOTIFY_CUSTOMER_THAT_TECHNIAN_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_customer_that_technian_sign_maintenance_visit_template";
        public const string NOTIFY_OWNER_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_owner_group_that_custome_sign_maintenance_visit_template";
        public const string NOTIFY_CONTRACT_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_contract_group_that_custome_sign_maintenance_visit_template";
        public const string NOTIFY_MAINTENANCE_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_maintenance_group_that_custome_sign_maintenance_visit_template";

        /// <summary>
        /// The constant name starts with SEND_ and has no _TEMPLATE suffix, yet the value follows
        /// the same lower-case snake_case pattern as the template names around it.
        /// </summary>
        public const string SEND_NOTIFY_CONTRACT_GROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT = "send_notify_contract_group_that_customer_pay_maintenance_instalment";
        public const string NOTIFY_CUSTOMER_TO_PAY_DUEDATED_MAINTENANCE_INSTALMENT_TEMPLATE = "notify_customer_to_pay_duedated_maintenance_instalment_template";
        /// <summary>
        /// Each scheduled task is described by a pair: a Type string that names the task class by
        /// namespace and class name, and a Name shown for the task. The Type string has to be
        /// updated whenever that class is renamed or moved to another namespace.
        /// </summary>
        public  static string InformCustomerBeforeInstalmentDueDateTaskType
        {
            get { return "Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks.InformCustomerPaymentDueDate"; }
        }
        public static string InformCustomerBeforeInstalmentDueDateTaskName
        {
            // The display name is an Arabic literal paired with the Type above. The maintenance
            // pair that follows uses the same pattern with its own class and its own name.
            get { return "إعلام العميل بتاريخ استحقاق دفعة عقد تركيب"; }
        }
        public static string InformCustomerBeforeMaintenanceInstalmentDueDateTaskType
        {
            get { return "Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks.InformCustomerMaintenancePaymentDueDate"; }
        }
        public static string InformCustomerBeforeMaintenanceInstalmentDueDateTaskName
        {
            get { return "إعلام العميل بتاريخ استحقاق دفعة عقد صيانة"; }
        }
        /// <summary>
        /// More maintenance instalment template names, placed after the task properties. They work
        /// the same way as the maintenance template constants before the task pair.
        /// </summary>
        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT_TEMPLATE = "notify_ownergroup_that_customer_pay_maintenance_instalment_template";
        public const string NOTIFY_CUSTOMER_THANKS_FOR_PAY_MAINTENANCE_INSTALMENT_TEMPLATE = "notify_customer_thanks_for_pay_maintenance_instalment_template";

        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE = "notify_customer_that_owner_sign_maintenance_contract_message_template";
        public const string NOTIFY_OWNER_GROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE = "notify_owner_group_that_customer_sign_maintenance_contract_message_template";
        public const string NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_TEMPLATE = "notify_maintenancegroup_that_customer_sign_maintenance_contract_template";

        /// <summary>
        /// These two values carry a dotted support_request prefix, unlike the snake_case names
        /// around them. The whole string, prefix included, is the template name.
        /// </summary>
        public const string STORE_OWNER_SUPPORT_REQUEST_NOTIFICATION_MESSAGE_TEMPLATE = "support_request.NewSupportRequest";
        public const string CUSTOMER_SUPPORT_REQUEST_REPLY_NOTIFICATION_MESSAGE_TEMPLATE = "support_request.SupportRequestReply";

        /// <summary>
        /// The value starts with a mixed-case segment before the snake_case part, and the full
        /// text, with its case, is the template name.
        /// </summary>
        public const string MAINTENANCE_CONTRACT_RECEIPT_SIGNED_TEMPLATE = "ElevContractReceipt_maintenance_contract_receipt_signed_template";
        public const string NOTIFY_CUSTOMER_TO_PAY_DUEDATED_INSTALMENT_TEMPLATE = "notify_customer_to_pay_duedated_instalment_template";

        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE = "notify_ownergroup_that_customer_pay_instalment_template";
        public const string NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE = "notify_contractgroup_that_customer_pay_instalment_template";
        public const string NOTIFY_INSTALLGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE = "notify_installgroup_that_customer_pay_instalment_template";
        public const string NOTIFY_CUSTOMER_THANKS_FOR_PAY_INSTALMENT_TEMPLATE = "notify_customer_thanks_for_pay_instalment_template";

        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE = "notify_ownergroup_that_customer_sign_contract_template";
        public const string NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNCONTRACT_TEMPLATE = "notify_contractgroup_that_customer_signcontract_template";
        public const string NOTIFY_INSTALLGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE = "notify_installgroup_that_customer_sign_contract_template";
        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGNCONTRACT_MESSAGE_TEMPLATE = "notify_customer_that_owner_signcontract_message_template";

        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_QUOTE_TEMPLATE = "notify_ownergroup_that_customer_sign_quote_template";
        public const string NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNQUOTE_TEMPLATE = "notify_contractgroup_that_customer_signquote_template";
        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGNQUOTE_MESSAGE_TEMPLATE = "notify_customer_that_owner_signquote_message_template";
        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGN_RECEIPTREPORT_MESSAGE_TEMPLATE = "notify_customer_that_owner_sign_receiptreport_message_template";
        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE = "notify_ownergroup_that_customer_sign_receiptreport_template";
        public const string NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE = "notify_maintenancegroup_that_customer_sign_receiptreport_template";
        /// <summary>
        /// Like the support request pair, these two carry a dotted prefix, elev_quote or
        /// elev_contract, that is part of the full template name.
        /// </summary>
        public const string CUSTOMER_RECIEVE_QUOTE_FOR_APPROVE_MESSAGE_TEMPLATE = "elev_quote.customer_recieve_quote_for_approve_message_template";
        public const string CUSTOMER_RECIEVE_CONTRACT_FOR_APPROVE_MESSAGE_TEMPLATE = "elev_contract.customer_recieve_contract_for_approve_message_template";

        /// <summary>
        /// Admin menu system names. The values mix PascalCase and snake_case and are compared as
        /// written, so their case is part of each name.
        /// </summary>
        public const string REPORTS_MENUITEM = "ElevReportsMenuitem";
        public const string CONFIGURATION_MENUITEM = "ElevConfigurationMenuitem";
        public const string INITIAL_DATA_MENUITEM = "ElevInitialDataMenuitem";
        public const string SETTINGS_MENUITEM = "ElevSettingsMenuitem";
        public const string SETTINGS_CONFIGURATION_MENUITEM = "settings_configuration_menuitem";
        public const string INITIAL_DATA_ADDRESSES_MENUITEM = "ElevInitialDataAddressesMenuitem";
        public const string INITIAL_DATA_CORPORATION_MENUITEM = "ElevInitialDataCorporationMenuitem";
        public const string INITIAL_DATA_MACHINEPOSISION_MENUITEM = "ElevMachinePositionMenuitem";
        public const string INITIAL_DATA_MACHINEROOM_SITE_MENUITEM = "ElevMachineRoomSiteMenuitem";

        public const string INITIAL_DATA_OPERATION_DEVICE_SITE_MENUITEM = "elev_operation_device";
        public const string INITIAL_DATA_OPERATION_METHOD_MENUITEM = "elev_operation_method";
        public const string INITIAL_DATA_BUILD_TYPE_MENUITEM = "elev_build_type";
        public const string INITIAL_DATA_MACHINE_TYPE_MENUITEM = "elev_machine_type";
        public const string INITIAL_DATA_DOOR_TYPE_MENUITEM = "elev_door_type";
        public const string INITIAL_DATA_ELEV_TYPE_MENUITEM = "ElevElevatorType";
        public const string INITIAL_DATA_STOP_REASON_MENUITEM = "ElevStopReason";
        public const string INITIAL_DATA_RESUME_REASON_MENUITEM = "elev_resume_reason";
        public const string INITIAL_DATA_FINISHING_MENUITEM = "EleFinishing";
        public const string INITIAL_DATA_BANK_MENUITEM = "elev_bank";
        public const string INITIAL_DATA_MANUFACTOROF_MENUITEM = "ElevManufactorOf";
        public const string INITIAL_GALMERENGENERALCONDITION_MENUITEM = "galmeren_generalcondition";
        public const string INITIAL_GALMERENPREPARATIONWORK_MENUITEM = "galmeren_preparationwork";
        public const string INITIAL_ELEVADDITIONALWORK_MENUITEM = "elev_additional_work";
        public const string INITIAL_ELEVCHANGEDPARTSASSAY_MENUITEM = "elev_changed_parts_assay";
        public const string INITIAL_ELEVCHANGEDPARTSASSAYNOTE_MENUITEM = "elev_changed_parts_assay_note";
        public const string INITIAL_ELEVDISMISSALNOTICE_MENUITEM = "elev_dismissal_notice";
        public const string INITIAL_ELEVMATERIALREQUEST_MENUITEM = "elev_material_request";
        public const string INITIAL_ELEVSTAGEMATERIALSREQUISITION_MENUITEM = "elev_stage_materials_requisition";
        public const string INITIAL_ELEVSTAGE_MENUITEM = "elev_stage";
        public const string INITIAL_ELEVWARRANTYCARD_MENUITEM = "elev_warranty_card";
        public const string INITIAL_ELEVSTATUSREPORT_MENUITEM = "elev_status_report";
        public const string INITIAL_ELEVRECEIPTREPORT_MENUITEM = "elev_receipt_report";
        public const string INITIAL_ELEVMAINTENANCECARD_MENUITEM = "elev_maintenance_card";
        public const string INITIAL_GALMERENCONTRACTVALUE_MENUITEM = "galmeren_contract_value";
        public const string INITIAL_ELEVCONTRACTEXTENSION_MENUITEM = "elev_contract_extension";
        /// <summary>
        /// The only menu value here with ParentNode in its text. It sits among the contract
        /// extension and extension value items.
        /// </summary>
        public const string INITIAL_ELEVCONTRACTEXTENSION_PARENT_NODE_MENUITEM = "ElevContractExtensionAndValueParentNode";
        public const string INITIAL_ELEVCONTRACTEXTENSIONVALUE_MENUITEM = "elev_contractextension_value";
        public const string INITIAL_ELEVGENCABIN_MENUITEM = "elev_gen_cabin";
        public const string INITIAL_ELEVGENGUIDSANDHOOK_MENUITEM = "elev_gen_guids_and_hook";
        public const string INITIAL_ELEVGENEMERGENCYSECURITY_MENUITEM = "elev_gen_emergency_security";
        public const string INITIAL_GALMERENINSTALL_MENUITEM = "galmeren_install";
        public const string INITIAL_GALMERENINTRODUCTION_MENUITEM = "galmeren_introduction";
        public const string INITIAL_GALMERENMAINTENANCE_MENUITEM = "galmeren_maintenance";
        public const string INITIAL_GALMERENOPENING_MENUITEM = "galmeren_opening";
        public const string INITIAL_GALMERENPURPOSEOFCONTRACT_MENUITEM = "galmeren_purposeofcontract";
        public const string INITIAL_GALMERENCONTRACTCOPY_MENUITEM = "galmeren_contract_copy";
        public const string INITIAL_GALMERENSUPPLY_MENUITEM = "galmeren_supply";
        public const string INITIAL_GALMERENWARRENTY_MENUITEM = "galmeren_warrenty";
        public const string INITIAL_ELEVCONTRACT_MENUITEM = "elev_contract";
        public const string INITIAL_ELEVCONTRACT_INIT_DATA_MENUITEM = "ElevContractInitData";
        public const string INITIAL_ELEVCONTRACT_CREATE_MENUITEM = "ElevContractCreate";
        public const string INITIAL_ELEVGENELEVATOR_MENUITEM = "elev_gen_elevator";
        public const string INITIAL_ELEVGENEXTERNALDOOR_MENUITEM = "elev_gen_external_door";
        public const string INITIAL_ELEVGENEXTERNALPLATE_MENUITEM = "galmeren_generalcondition";
        public const string INITIAL_ELEVGENINTERNALPLATE_MENUITEM = "elev_gen_internal_plate";

        public const string INITIAL_ELEVSTAGESTOP_MENUITEM = "elev_stage_stop";
        public const string INITIAL_ELEVSTAGERESUME_MENUITEM = "elev_stage_resume";
        public const string INITIAL_ELEVSTAGETYPE_MENUITEM = "elev_stage_type";
        public const string INITIAL_ELEVSTAGESTOPTYPE_MENUITEM = "elev_stop_type";

        /// <summary>
        /// Its value is a lower-case copy of the constant's own name, the same style as the
        /// maintenance contract entries below.
        /// </summary>
        public const string INITIAL_ELEVCONTRACTVALUEDETAIL_LIST_MENUITEM = "initial_elevcontractvaluedetail_list_menuitem";

        /// <summary>
        /// Maintenance contract menu entries. The group value has a _group suffix that sets it
        /// apart from the single maintenance contract item value.
        /// </summary>
        public const string ELEVMAINTENANCE_CONTRACT_MENUITEM_GROUP = "elevmaintenance_contract_menuitem_group";
        public const string ELEVMAINTENANCE_CONTRACT_MENUITEM = "elevmaintenance_contract_menuitem";
        public const string WARRANTYMAINTENANCECERTIFICATE_CONTRACT_MENUITEM = "warrantymaintenancecertificate_contract_menuitem";
        public const string ELEVMAINTENANCE_CONTRACT_VALUE_MENUITEM = "elevmaintenance_contract_value_menuitem";
        public const string ELEVMAINTENANCE_CONTRACT_VALUE_INSTALMENT_MENUITEM = "elevmaintenance_contract_value_instalment_menuitem";

        /// <summary>
        /// Menu name for quote initial data, written in PascalCase without the menuitem suffix most
        /// other values carry.
        /// </summary>
        public const string INITIAL_QUOTEINITDATAMENU_MENUITEM = "QuoteInitDataMenu";

        public const string MANAGE_QUOTES_CONTRACTS_DEPARTMENT = "QuoteContractDepartment";

        public const string QUOTES_MENUITEM = "ElevQuoteMenuitem";
        public const string QUOTES_CREATE_MENUITEM = "ElevQuoteMenuitem";

        /// <summary>
        /// Contract article menu values follow the pattern
        /// contract_article_&lt;article&gt;_menuitem. The two elevator values before the article
        /// entries use camelCase instead.
        /// </summary>
        public const string CONTRACT_ARTICLES_GROUP_MENUITEM = "ContractArticlesGroupMenuitem";
        public const string ELEVATOR_BUILD_MENUITEM = "elevatorBuilMenuItem";
        public const string ELEVATOR_MENUITEM = "elevatorMenuItem";
        public const string CONTRACT_ARTICLE_GALMERENOPENING_MENUITEM = "contract_article_galmerenopening_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENINTRODUCTION_MENUITEM = "contract_article_galmerenintroduction_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENPURPOSEOFCONTRACT_MENUITEM = "contract_article_galmerenpurposeofcontract_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENSUPPLY_MENUITEM = "contract_article_galmerensupply_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENINSTALL_MENUITEM = "contract_article_galmereninstall_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENCONTRACTVALUE_MENUITEM = "contract_article_galmerencontractvalue_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENWARRENTY_MENUITEM = "contract_article_galmerenwarrenty_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENMAINTENANCE_MENUITEM = "contract_article_galmerenmaintenance_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENPREPARATIONWORK_MENUITEM = "contract_article_galmerenpreparationwork_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENGENERALCONDITION_MENUITEM = "contract_article_galmerengeneralcondition_menuitem";
        public const string CONTRACT_ARTICLE_GALMERENCONTRACTCOPY_MENUITEM = "contract_article_galmerencontractcopy_menuitem";

        /// <summary>
        /// Role system names. Because these are static properties and not consts, their text is
        /// read at run time rather than copied into other assemblies at compile time, so a changed
        /// value takes effect without rebuilding code that references it.
        /// </summary>
        public static string MaintenanceRoleName
        {
            get { return "Maintenance"; }
        }
        public static string OwnerRoleName
        {
            get { return "Owner"; }
        }

        public static string InstallaionsRoleName
        {
            get { return "Installaions"; }
        }

        public static string InstallCustomersRoleName
        {
            get { return "InstallCustomers"; }
        }
        public static string MaintenanceCustomersRoleName
        {
            get { return "MaintenanceCustomers"; }
        }
        public static string PurchaesesRoleName
        {
            get { return "Purchaeses"; }
        }
        public static string CustomerSupportRoleName
        {
            get { return "CustomerSupport"; }
        }
        public static string SupportRoleName
        {
            get { return "Support"; }
        }
        /// <summary>
        /// The property name says Contracts, but the returned role name is ContractsFinance. Any
        /// role comparison must use the returned text, not the property name.
        /// </summary>
        public static string ContractsRoleName
        {
            get { return "ContractsFinance"; }
        }
        #region ProductElevStageType


        /// <summary>
        /// Each read of this expression-bodied property builds a new CacheKey, so callers never
        /// share one instance. Both the key and the prefix keep the {0} placeholder, so the prefix
        /// only matches stored keys once it is formatted with the same argument. For example, with
        /// 7 the key becomes Nop.productelevetagetype.byproduct.7, and only the prefix formatted
        /// with 7 is a prefix of it.
        /// </summary>
        public static CacheKey ProductElevStageTypesByProductCacheKey => new CacheKey("Nop.productelevetagetype.byproduct.{0}", ProductElevStageTypesByProductPrefix);
        /// <summary>
        /// The prefix text is identical to the key template above. Editing one without the other
        /// makes removal by this prefix stop matching the keys that were stored.
        /// </summary>
        public static string ProductElevStageTypesByProductPrefix => "Nop.productelevetagetype.byproduct.{0}";

        #endregion
        #region ProductElevStopType


        /// <summary>
        /// Same pattern as the stage type pair: a per-argument key, and a prefix that still holds
        /// {0} and must be formatted with the same value before it matches.
        /// </summary>
        public static CacheKey ProductElevStopTypesByProductCacheKey => new CacheKey("Nop.productelevstoptype.byproduct.{0}", ProductElevStopTypesByProductPrefix);
        public static string ProductElevStopTypesByProductPrefix => "Nop.productelevstoptype.byproduct.{0}";

        #endregion
        #region ProductElevDoorType


        /// <summary>
        /// Door type keys by product follow the same key and prefix pairing. Here too the prefix
        /// repeats the key template exactly, placeholder included.
        /// </summary>
        public static CacheKey ProductElevDoorTypesByProductCacheKey => new CacheKey("Nop.productelevdoortype.byproduct.{0}", ProductElevDoorTypesByProductPrefix);
        public static string ProductElevDoorTypesByProductPrefix => "Nop.productelevdoortype.byproduct.{0}";

        #endregion
        /// <summary>
        /// Gets ElevStageType elevStageTypes list cache key
        /// </summary>
        public static CacheKey ElevStageTypesListKey => new CacheKey("Plugin.WelleNor.Ixtetia.elevStageType.list-{0}", ElevStageTypesListPrefixCacheKey);
        /// <summary>
        /// Gets a key pattern to clear cache ElevStageType elevStageTypes
        /// </summary>
        public static string ElevStageTypesListPrefixCacheKey => "Plugin.WelleNor.Ixtetia.elevStageType.list";

        /// <summary>
        /// Gets ElevStopType elevStopTypes list cache key
        /// </summary>
        public static CacheKey ElevStopTypesListKey => new CacheKey("Plugin.WelleNor.Ixtetia.elevStopType.list-{0}", ElevStopTypesListPrefixCacheKey);
        /// <summary>
        /// Gets a key pattern to clear cache ElevStopType elevStopTypes
        /// </summary>
        public static string ElevStopTypesListPrefixCacheKey => "Plugin.WelleNor.Ixtetia.elevStopType.list";

        /// <summary>
        /// Gets ElevDoorType elevDoorTypeTypes list cache key
        /// </summary>
        public static CacheKey ElevDoorTypeTypesListKey => new CacheKey("Plugin.WelleNor.Ixtetia.elevDoorTypeType.list-{0}", ElevDoorTypesListPrefixCacheKey);
        /// <summary>
        /// Gets a key pattern to clear cache ElevDoorType elevDoorTypeTypes
        /// </summary>
        public static string ElevDoorTypesListPrefixCacheKey => "Plugin.WelleNor.Ixtetia.elevDoorTypeType.list";
        /// <summary>
        /// Route names rather than URL paths. A route is found by name only when this exact string
        /// matches the name it was registered under. The three support request routes differ only
        /// in their last segment.
        /// </summary>
        public static string CustomerSupportRequestsRoute { get { return "Plugin.FenriNia.Ixtetia.CustomerSupportRequests"; } }
        public static string CustomerSupportRequestsCreateRoute { get { return "Plugin.FenriNia.Ixtetia.CustomerSupportRequestsCreate"; } }
        public static string CustomerSupportRequestsViewRoute { get { return "Plugin.FenriNia.Ixtetia.CustomerSupportRequestsView"; } }

        /// <summary>
        /// Four consecutive tab numbers, 220 through 223, one for each customer tab named by its
        /// property. Because they are distinct, a tab number picks out a single tab among these
        /// four.
        /// </summary>
        public static int SignQuoteMenuTab { get { return 220; } }
        public static int SignContractMenuTab { get { return 221; } }
        public static int PayInstalmentMenuTab { get { return 222; } }
        public static int SupportRequestsMenuTab { get { return 223; } }


        /// <summary>
        /// Attribute names for customer fields. Each property returns the exact key text, and
        /// several differ from their property names. For example, CustomerIsEmployeeAttribute
        /// returns IsEmployee and CustomerManagerIdAttribute returns EmployeeManagerId, so
        /// comparisons must use the returned text.
        /// </summary>
        public static string CustomerLandLineAttribute
        {
            get { return "CustomerLandLine"; }
        }

        public static string CustomerIDAttribute
        {
            get { return "CustomerID"; }
        }

        public static string CustomerMobileAttribute
        {
            get { return "CustomerMobile"; }
        }

        public static string CustomerIsEmployeeAttribute
        {
            get { return "IsEmployee"; }
        }
        public static string CustomerIsCompanyAttribute
        {
            get { return "IsCompany"; }
        }

        public static string CustomerManagerIdAttribute
        {
            get { return "EmployeeManagerId"; }
        }

        public static string CustomerDepartmentIdAttribute
        {
            get { return "DepartmentId"; }
        }

        /// <summary>
        /// The employee ID key, EmployeeID, is separate from the customer ID key above, CustomerID,
        /// so the two fields never share a key.
        /// </summary>
        public static string CustomerEmployeeIDAttribute
        {
            get { return "EmployeeID"; }
        }

        /// <summary>
        /// Address attribute keys. Latitude and Longitude are two separate names, so a position is
        /// read and written as two values, one per key.
        /// </summary>
        public static string AddressLatitudeAttribute
        {
            get { return "Latitude"; }
        }

        /// <summary>
        /// Returns Address1 as attribute key text. It sits among the customer and address keys and
        /// is compared as written.
        /// </summary>
        public static string Address1Attribute
        {
            get { return "Address1"; }
        }

        public static string CustomerFirstNameAttribute
        {
            get { return "CustomerFirstName"; }
        }
        public static string CustomerFamilyNameAttribute
        {
            get { return "CustomerFamilyName"; }
        }
        public static string AddressLongitudeAttribute
        {
            get { return "Longitude"; }
        }
        /// <summary>
        /// The returned key is PictureId, which is not text taken from the property name, so
        /// callers have to use the value, not the name.
        /// </summary>
        public static string AddressHomeEnterancePichAttribute
        {
            get { return "PictureId"; }
        }
        public static string AddressCustomerEmailAttribute
        {
            get { return "CustomerEmail"; }
        }
        /// <summary>
        /// System names for the support requests and import customers admin menu items. Like the
        /// menu constants above, they are matched as whole strings.
        /// </summary>
        public static string SupportRequestsAdminMenuItemSystemName
        {
            get { return "SupportRequests"; }
        }
        public static string ImportCustomersAdminMenuItemSystemName
        {
            get { return "ImportCustomersMenu"; }
        }
        /// <summary>
        /// The key text is prefixed with SupportRequest, unlike the customer and address keys
        /// above, so it names an attribute of a support request rather than of a customer.
        /// </summary>
        public static string HightPriorityAttribute
        {
            get { return "SupportRequestHightPriority"; }
        }

        /// <summary>
        /// Returns ProductInstallPrice, the same text as InstallPriceAttribute below, so both
        /// properties name one attribute. Changing one alone would split them into two different
        /// keys.
        /// </summary>
        public static string ProductInstallPriceAttribute
        {
            get { return "ProductInstallPrice"; }
        }
        /// <summary>
        /// Type and name for the support request cleanup task, using the same pairing as the
        /// instalment tasks above. The Type string must follow the task class if it is renamed or
        /// moved.
        /// </summary>
        public static string DeleteSupportRequestsTaskType
        {
            get { return "Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks.DeleteSupportRequestsTask"; }
        }

        /// <summary>
        /// Unlike the two instalment task names, this display name is an English literal.
        /// </summary>
        public static string DeleteSupportRequestsTaskName
        {
            get { return "Delete old support requests"; }
        }
        public static string InstallPriceAttribute
        {
            get { return "ProductInstallPrice"; }
        }
        /// <summary>
        /// Three install option keys whose values repeat their own property names, Attribute suffix
        /// included, so the key text ends in Attribute as well.
        /// </summary>
        public static string InstallWithDoorTypeAttribute
        {
            get { return "InstallWithDoorTypeAttribute"; }
        }
        public static string InstallWithStageNumAttribute
        {
            get { return "InstallWithStageNumAttribute"; }
        }
        public static string InstallWithStopsAttribute
        {
            get { return "InstallWithStopsAttribute"; }
        }


        /// <summary>
        /// Route names for printing and signing quotes and contracts and for paying instalments.
        /// Each value is the Plugin.FenriNia.Ixtetia prefix followed by the property's own name.
        /// </summary>
        public static string PrintQuoteViewRoute
        {
            get { return "Plugin.FenriNia.Ixtetia.PrintQuoteViewRoute"; }
        }
        public static string PrintContractViewRoute
        {
            get { return "Plugin.FenriNia.Ixtetia.PrintContractViewRoute"; }
        }

        public static string SignQuoteViewRoute
        {
            get { return "Plugin.FenriNia.Ixtetia.SignQuoteViewRoute"; }
        }

        public static string SignContractViewRoute
        {
            get { return "Plugin.FenriNia.Ixtetia.SignContractViewRoute"; }
        }

        public static string PayInstalmentViewRoute
        {
            get { return "Plugin.FenriNia.Ixtetia.PayInstalmentViewRoute"; }
        }

        /// <summary>
        /// Menu item names that return the same strings as the role properties above, one for one.
        /// For example, ContractsMenuItem and ContractsRoleName both return ContractsFinance. A
        /// role and its menu item stay matched only while both properties are edited together.
        /// </summary>
        public static string MaintenanceMenuItem
        {
            get { return "Maintenance"; }
        }
        public static string OwnerMenuItem
        {
            get { return "Owner"; }
        }

        public static string InstallaionsMenuItem
        {
            get { return "Installaions"; }
        }

        public static string InstallCustomersMenuItem
        {
            get { return "InstallCustomers"; }
        }
        public static string MaintenanceCustomersMenuItem
        {
            get { return "MaintenanceCustomers"; }
        }
        public static string PurchaesesMenuItem
        {
            get { return "Purchaeses"; }
        }
        public static string CustomerSupportMenuItem
        {
            get { return "CustomerSupport"; }
        }
        public static string SupportMenuItem
        {
            get { return "Support"; }
        }
        /// <summary>
        /// As with ContractsRoleName, the property says Contracts but returns ContractsFinance.
        /// That is the text any lookup must compare against.
        /// </summary>
        public static string ContractsMenuItem
        {
            get { return "ContractsFinance"; }
        }
    }
}
