/*
 * Fills ASP.NET Core MVC drop-down lists for the admin area from the plugin's lookup tables,
 * contract-text tables, customers, addresses and two cached type lists, and also returns filtered
 * customer lists. Nearly every public Prepare method follows the same path: reject a null list,
 * read rows through an injected repository or service, append one SelectListItem per row with the
 * row Id as value and a name, title, description or note as text, then call
 * PrepareDefaultItemAsync to put an optional default entry at the head. The methods append to the
 * caller's list and never clear it, so calling one twice on the same list duplicates its entries.
 * Apart from the injected dependencies, the only shared state is the static cache behind the
 * stage-type and stop-type lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elev admin model factory implementation
    /// </summary>
    public class ElevAdminModelFactory : IElevAdminModelFactory
    {
        #region Fields
        /// <summary>
        /// Corporations are read through a service rather than a repository; only
        /// PrepareElevCorporationAsync uses this field.
        /// </summary>
        private readonly IElevCorporationService _corporationService;

        /// <summary>
        /// Read only by PrepareElevMaintenanceContractValueAsync, which walks its Table directly
        /// instead of calling GetAllAsync like the other lookups.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;

        /// <summary>
        /// Backs the machine-position list; like most lookup repositories here it is read in full
        /// on each call, with no cache key.
        /// </summary>
        private readonly IRepository<elev_machine_position> _elevMachinePosition;
        private readonly IRepository<elev_machine_room_site> _elevMachineRoomSiteRepository;
        private readonly IRepository<elev_contract> _elevContractRepository;
        private readonly IRepository<elev_contract_extension> _elevContractExtensionRepository;

        private readonly IRepository<elev_operation_device> _elevOperationDeviceRepository;
        private readonly IRepository<elev_operation_method> _elevOperationMethodRepository;

        private readonly IRepository<elev_manufacture_of> _elevManufactureOfRepository;

        private readonly IRepository<elev_build_type> _elevBuildTypeRepository;
        private readonly IRepository<elev_machine_type> _elevMachineTypeRepository;
        private readonly IRepository<elev_door_type> _elevDoorTypeRepository;
        private readonly IRepository<elev_type> _elevTypeRepository;
        /// <summary>
        /// Stop-reason lookup rows, read by PrepareElevStopResonAsync; the field name is kept as it
        /// stands.
        /// </summary>
        private readonly IRepository<elev_stop_reason> _elevStopResonRepository;
        private readonly IRepository<elev_finishing> _elevFinishingRepository;

        /// <summary>
        /// Stage rows feed PrepareElevStageAsync; stage detail rows point to a stage through
        /// ElevStageId and to a stage type through ElevStageTypeId, which is how the two
        /// stage-detail methods filter and label them.
        /// </summary>
        private readonly IRepository<elev_stage> _elevStageRepository;
        private readonly IRepository<elev_stage_detail> _elevStageDetailRepository;

        private readonly IRepository<elev_resume_reason> _elevResumeReasonRepository;
        /// <summary>
        /// Address rows are listed by Address1 in PrepareElevAddressAsync, newest CreatedOnUtc
        /// first.
        /// </summary>
        private readonly IRepository<Address> _addressRepository;
        /// <summary>
        /// Supplies the localized "Admin.Common.All" text that PrepareDefaultItemAsync uses when a
        /// caller gives no default item text.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Holds the per-customer employee flag that IsEmployee reads; every customer filter in
        /// this class depends on it.
        /// </summary>
        private readonly IGenericAttributeService _genericAttributeService;
        /// <summary>
        /// Read in full by the two customer Prepare methods and the two Get...OnlyAsync methods,
        /// each ordering by CreatedOnUtc descending and then filtering in memory.
        /// </summary>
        private readonly IRepository<Customer> _customerRepository;

        /// <summary>
        /// Status reports are offered newest first by CreatedOnUtc, labelled by Title.
        /// </summary>
        private readonly IRepository<elev_status_report> _elevStatusReport;
        private readonly IRepository<elev_changed_parts_assay_note> _elevChangedPartsAssayNote;
        private readonly IRepository<elev_changed_parts_assay> _elevChangedPartsAssay;

        private readonly IRepository<elev_gen_elevator> _elevGenElevatorRepository;

        private readonly IRepository<elev_quote> _elevQuoteRepository;


        private readonly IRepository<elev_receipt_report> _elevReceiptReportRepository;

        /// <summary>
        /// Each galmeren repository backs exactly one Prepare method that labels rows by
        /// Description and skips rows whose Description is null or empty.
        /// </summary>
        private readonly IRepository<galmeren_opening> _galmeRenOpening;
        private readonly IRepository<galmeren_introduction> _galmeRenIntroDuction;
        private readonly IRepository<galmeren_purposeofcontract> _galmeRenPurposeOfContract;
        private readonly IRepository<galmeren_supply> _galmeRenSupply;
        private readonly IRepository<galmeren_install> _galmeRenInstall;
        private readonly IRepository<galmeren_contract_value> _galmeRenContractValue;
        private readonly IRepository<galmeren_warrenty> _galmeRenWarrenty;
        private readonly IRepository<galmeren_maintenance> _galmeRenMaintenance;
        private readonly IRepository<galmeren_preparationwork> _galmeRenPreparationWork;
        private readonly IRepository<galmeren_generalcondition> _galmeRenGeneralCondition;
        private readonly IRepository<galmeren_contract_copy> _galmeRenContractCopy;

        /// <summary>
        /// Additional-work rows are labelled by Name and skipped when the name is empty.
        /// </summary>
        private readonly IRepository<elev_additional_work> _elevAdditionalWorkRepository;

        /// <summary>
        /// Each elev_gen repository below backs one Prepare method that labels rows by Name and
        /// skips rows with a null or empty Name.
        /// </summary>
        private readonly IRepository<elev_gen_emergency_security> _elevGenEmergencySecurityRepository;
        private readonly IRepository<elev_gen_external_plate> _elevGenExternalPlateRepository;
        private readonly IRepository<elev_gen_internal_plate> _elevGenInternalPlateRepository;
        private readonly IRepository<elev_gen_cabin> _elevGenCabinRepository;
        private readonly IRepository<elev_gen_guids_and_hook> _elevGenGuidsAndHooksRepository;
        private readonly IRepository<elev_gen_external_door> _elevGenExternalDoorRepository;

        /// <summary>
        /// The stage-type and stop-type services are used inside the cached list loaders, and the
        /// stage-type service also names each stage detail row.
        /// </summary>
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Caches the stage-type and stop-type lists so repeated calls avoid reloading them from
        /// their services.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        #endregion

        #region Ctor
        /// <summary>
        /// Each parameter is stored unchanged in the field of the matching name; the parameter
        /// order does not follow the field order, so a new dependency needs both a parameter and an
        /// assignment matched by name, not by position.
        /// </summary>
        public ElevAdminModelFactory(
            IRepository<elev_receipt_report> elevReceiptReportRepository,
            IRepository<elev_maintenance_contract> elevMaintenanceContractRepository,
            IRepository<elev_maintenance_contract_value> elevMaintenanceContractValue,
            ICustomerService customerService,
            IElevStageTypeService elevStageTypeService,
            IElevStopTypeService elevStopTypeService,
            IStaticCacheManager staticCacheManager,
            IRepository<elev_resume_reason> elevResumeReasonRepository,
            IRepository<elev_stage_detail> elevStageDetailRepository,
            IRepository<elev_contract_extension> elevContractExtensionRepository,
            IRepository<elev_additional_work> elevAdditionalWorkRepository,
            IRepository<elev_gen_emergency_security> elevGenEmergencySecurityRepository,
            IRepository<elev_gen_external_plate> elevGenExternalPlateRepository,
            IRepository<elev_gen_internal_plate> elevGenInternalPlateRepository,
            IRepository<elev_gen_cabin> elevGenCabinRepository,
            IRepository<elev_gen_guids_and_hook> elevGenGuidsAndHooksRepository,
            IRepository<elev_gen_external_door> elevGenExternalDoorRepository,
            IRepository<elev_machine_type> elevMachineTypeRepository,
            IRepository<elev_gen_elevator> elevGenElevatorRepository,
            IRepository<elev_stage> elevStageRepository,
            IRepository<elev_changed_parts_assay_note> elevChangedPartsAssayNote,
            IRepository<elev_changed_parts_assay> elevChangedPartsAssay,

            IRepository<galmeren_opening> galmeRenOpening,
            IRepository<galmeren_introduction> galmeRenIntroDuction,
            IRepository<galmeren_purposeofcontract> galmeRenPurposeOfContract,
            IRepository<galmeren_supply> galmeRenSupply,
            IRepository<galmeren_install> galmeRenInstall,
            IRepository<galmeren_contract_value> galmeRenContractValue,
            IRepository<galmeren_warrenty> galmeRenWarrenty,
            IRepository<galmeren_maintenance> galmeRenMaintenance,
            IRepository<galmeren_preparationwork> galmeRenPreparationWork,
            IRepository<galmeren_generalcondition> galmeRenGeneralCondition,
            IRepository<galmeren_contract_copy> galmeRenContractCopy,
            IRepository<elev_quote> elevQuoteRepository,
        IRepository<elev_status_report> elevStatusReport,
            IRepository<elev_machine_position> elevMachinePosition,
            IRepository<elev_machine_room_site> elevMachineRoomSiteRepository,
            IRepository<elev_contract> elevContractRepository,
            IRepository<elev_operation_device> elevOperationDeviceRepository,
            IRepository<elev_operation_method> elevOperationMethodRepository,
            IRepository<elev_manufacture_of> elevManufactureOfRepository,
            IRepository<elev_build_type> elevBuildTypeRepository,
            IRepository<elev_door_type> elevDoorTypeRepository,
            IRepository<elev_type> elevTypeRepository,
            IRepository<elev_stop_reason> elevStopResonRepository,
            IRepository<elev_finishing> elevFinishingRepository,
            IRepository<Address> addressRepository,
            IElevCorporationService corporationService,
            ILocalizationService localizationService,
            IRepository<Customer> customerRepository,
            IGenericAttributeService genericAttributeService)
        {
            // Only assignments happen here; no dependency is called during construction.
            _elevReceiptReportRepository = elevReceiptReportRepository;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValue;
            _customerService = customerService;
            _elevStageTypeService = elevStageTypeService;
            _elevStopTypeService = elevStopTypeService;
            _staticCacheManager = staticCacheManager;
            _elevResumeReasonRepository = elevResumeReasonRepository;
            _elevStageDetailRepository = elevStageDetailRepository;
            _elevContractExtensionRepository = elevContractExtensionRepository;
            _elevAdditionalWorkRepository = elevAdditionalWorkRepository;
            _elevGenEmergencySecurityRepository = elevGenEmergencySecurityRepository;
            _elevGenExternalPlateRepository = elevGenExternalPlateRepository;
            _elevGenInternalPlateRepository = elevGenInternalPlateRepository;
            _elevGenCabinRepository = elevGenCabinRepository;
            _elevGenGuidsAndHooksRepository = elevGenGuidsAndHooksRepository;
            _elevGenExternalDoorRepository = elevGenExternalDoorRepository;
            _elevMachineTypeRepository = elevMachineTypeRepository;
            _elevGenElevatorRepository = elevGenElevatorRepository;
            _elevStageRepository = elevStageRepository;
            _elevChangedPartsAssayNote = elevChangedPartsAssayNote;
            _elevChangedPartsAssay = elevChangedPartsAssay;

            _galmeRenOpening = galmeRenOpening;
            _galmeRenIntroDuction = galmeRenIntroDuction;
            _galmeRenPurposeOfContract = galmeRenPurposeOfContract;
            _galmeRenSupply = galmeRenSupply;
            _galmeRenInstall = galmeRenInstall;
            _galmeRenContractValue = galmeRenContractValue;
            _galmeRenWarrenty = galmeRenWarrenty;
            _galmeRenMaintenance = galmeRenMaintenance;
            _galmeRenPreparationWork = galmeRenPreparationWork;
            _galmeRenGeneralCondition = galmeRenGeneralCondition;
            _galmeRenContractCopy = galmeRenContractCopy;
            _elevQuoteRepository = elevQuoteRepository;
            _elevStatusReport = elevStatusReport;
            _elevMachinePosition = elevMachinePosition;
            _elevMachineRoomSiteRepository = elevMachineRoomSiteRepository;
            _elevContractRepository = elevContractRepository;
            _elevOperationDeviceRepository = elevOperationDeviceRepository;
            _elevOperationMethodRepository = elevOperationMethodRepository;
            _elevManufactureOfRepository = elevManufactureOfRepository;
            _elevBuildTypeRepository = elevBuildTypeRepository;
            _elevDoorTypeRepository = elevDoorTypeRepository;
            _elevTypeRepository = elevTypeRepository;
            _elevStopResonRepository = elevStopResonRepository;
            _elevFinishingRepository = elevFinishingRepository;
            _genericAttributeService = genericAttributeService;
            _addressRepository = addressRepository;
            _corporationService = corporationService;
            _localizationService = localizationService;
            _customerRepository = customerRepository;
        }

        #endregion

        /// <summary>
        /// Shared last step of every Prepare method: when withSpecialDefaultItem is true it adds
        /// one entry at index 0, ahead of the rows just appended and ahead of anything the caller
        /// had already put in the list. Example: items holds [A, B], flag true, no text given, so
        /// the result is [All with value "0", A, B], where All is the localized "Admin.Common.All"
        /// resource.
        /// </summary>
        protected virtual async Task PrepareDefaultItemAsync(IList<SelectListItem> items, bool withSpecialDefaultItem, string defaultItemText = null,
            string defaultItemValue = "0")
        {
            // The null check runs before the flag check, so a null list is rejected even when no
            // default entry is wanted.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            //whether to insert the first special item for the default value
            if (!withSpecialDefaultItem)
                return;

            // The ??= only fetches the resource when the caller passed null; an empty string
            // passed by the caller is kept as an empty label.
            defaultItemText ??= await _localizationService.GetResourceAsync("Admin.Common.All");
            // Insert at index 0 puts the default first whatever the list already held; with the
            // default value "0", a form that posts this entry sends 0 rather than a row Id.
            items.Insert(0, new SelectListItem { Text = defaultItemText, Value = defaultItemValue });
        }

        /// <summary>
        /// Offers status reports newest first, labelled by Title; rows with an empty Title get no
        /// entry.
        /// </summary>
        public virtual async Task PrepareElevStatusReportAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // In the nopCommerce repository the first argument shapes the query, the null means no
            // cache key so every call reads the database, and false leaves out soft-deleted rows
            // for entities that support soft deletion; the other GetAllAsync calls in this class
            // pass the same two trailing arguments.
            var lst = await _elevStatusReport.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in lst)
            {
                // A record that refers to a skipped row will find no option carrying that row's Id
                // in this list.
                if (string.IsNullOrEmpty(x.Title))
                {
                    continue;
                }

                // Id.ToString() is the posted value, so a form field bound to this list receives
                // the row Id as text and must parse it back to an integer.
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            // Runs after the rows are appended; with the default flag true, the entry with value
            // "0" ends up first.
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists external doors by Name, skipping empty names; the identity Select applies no
        /// ordering.
        /// </summary>
        public virtual async Task PrepareElevGenExternalDoorAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Select(sr => sr) returns the query unchanged, so rows arrive in whatever order the
            // database returns, which is not guaranteed to be stable between calls.
            var lst = await _elevGenExternalDoorRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                // A null or empty Name would produce a blank option, so such rows are left out.
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Same pattern for guides and hooks: all non-deleted rows in database order, empty names
        /// skipped, default entry inserted last.
        /// </summary>
        public virtual async Task PrepareElevGenGuidsAndHooksAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // No cache key is passed, so each call queries the table again.
            var lst = await _elevGenGuidsAndHooksRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Cabin options, labelled by Name; empty names are left out, and the order is whatever the
        /// database returns.
        /// </summary>
        public virtual async Task PrepareElevGenCabinAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevGenCabinRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Internal plate options, built the same way as the external door list above.
        /// </summary>
        public virtual async Task PrepareElevGenInternalPlateAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true,
        string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevGenInternalPlateRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// External plate options; only rows with a non-empty Name are offered.
        /// </summary>
        public virtual async Task PrepareElevGenExternalPlateAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true,
        string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevGenExternalPlateRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Emergency-security options; rows are unordered and empty names are skipped.
        /// </summary>
        public virtual async Task PrepareElevGenEmergencySecurityAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true,
        string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevGenEmergencySecurityRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Additional-work options labelled by Name, with the same empty-name skip and default
        /// entry as the elev_gen lists.
        /// </summary>
        public virtual async Task PrepareElevAdditionalWorkAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevAdditionalWorkRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Elevator type options; a type without a name gets no entry.
        /// </summary>
        public virtual async Task PrepareElevTypeAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevTypeRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Receipt reports labelled by Title; unlike the status report and quote lists, no ordering
        /// is applied here.
        /// </summary>
        public virtual async Task PrepareElevReceiptReportsAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevReceiptReportRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                // Only reports with a non-empty Title are offered.
                if (string.IsNullOrEmpty(x.Title))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Elevator options labelled by Name, in database order, with empty names skipped.
        /// </summary>
        public virtual async Task PrepareElevGenElevatorAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true,
            string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevGenElevatorRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Name))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Lists maintenance contract values by Name with no ordering and no empty-name skip, so a
        /// row whose Name is null yields an option with null text.
        /// </summary>
        public virtual async Task PrepareElevMaintenanceContractValueAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Enumerating Table runs the query synchronously as the foreach walks it, and it
            // bypasses the includeDeleted filter that GetAllAsync applies elsewhere in this class,
            // so soft-deleted rows of a soft-deletable entity would be listed too.
            foreach (var contractValue in _elevMaintenanceContractValueRepository.Table)
            {
                items.Add(new SelectListItem { Value = contractValue.Id.ToString(), Text = contractValue.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Lists whatever the corporation service returns, labelled by Name, without skipping empty
        /// names.
        /// </summary>
        public virtual async Task PrepareElevCorporationAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // The arguments 0, null, 0 and int.MaxValue are handed to the service as they stand;
            // no further filtering happens here.
            var corporations = await _corporationService.GetAllElevCorporationsAsync(0, null, 0, int.MaxValue);

            foreach (var corporation in corporations)
            {
                items.Add(new SelectListItem { Value = corporation.Id.ToString(), Text = corporation.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Stage options labelled by Name; there is no empty-name check, so a nameless stage
        /// produces a blank entry.
        /// </summary>
        public virtual async Task PrepareElevStageAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevStageRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Lists the stage details of one parent stage, labelling each by the name of its stage
        /// type. Example: parent stage 7 has details 10 and 11 with stage types 3 and 5; the list
        /// gets values "10" and "11" with the names of types 3 and 5, and if type 5 is not found
        /// the second option has null text.
        /// </summary>
        public virtual async Task PrepareElevStageDetailForParentElevStageAsync(IList<SelectListItem> items, int elevStageId,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // The ElevStageId filter runs inside the database query, so only the parent's details
            // are fetched; an Id with no details leaves only the default entry, if one was
            // requested.
            var stages = await _elevStageDetailRepository.GetAllAsync(query => query.Where(sr => sr.ElevStageId == elevStageId), null, false);

            foreach (var stage in stages)
            {
                // One awaited service lookup per detail row, so twenty details mean twenty
                // lookups; the ?. turns a missing stage type into a null label instead of an
                // exception.
                var name = (await _elevStageTypeService.GetElevStageTypeByIdAsync(stage.ElevStageTypeId))?.Name;
                // The value is the detail row Id, not the stage type Id, so a posted selection
                // identifies the detail record.
                items.Add(new SelectListItem { Value = stage.Id.ToString(), Text = name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Same labelling as the method above but over every stage detail row, regardless of parent
        /// stage.
        /// </summary>
        public virtual async Task PrepareElevStageDetailAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var stages = await _elevStageDetailRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var stage in stages)
            {
                // Names come from the stage-type service one row at a time, so cost grows with the
                // number of detail rows.
                var name = (await _elevStageTypeService.GetElevStageTypeByIdAsync(stage.ElevStageTypeId))?.Name;
                items.Add(new SelectListItem { Value = stage.Id.ToString(), Text = name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Resume-reason options labelled by Name, in database order, without an empty-name check.
        /// </summary>
        public virtual async Task PrepareElevResumeResonAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevResumeReasonRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Address options newest first, labelled by Address1; empty Address1 values are not
        /// skipped and give blank entries.
        /// </summary>
        public virtual async Task PrepareElevAddressAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Every non-deleted address is loaded, not only addresses of a particular customer.
            var lst = await _addressRepository.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Address1 });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Fills changed-parts assays, newest assay date first, labelled by their title.
        /// </summary>
        public virtual async Task PrepareElevChangedPartsAssaysAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Sorting by AssayDate descending puts the most recent assay at the top of the list.
            var lst = await _elevChangedPartsAssay.GetAllAsync(
                query => query.OrderByDescending(sr => sr.AssayDate), null, false);

            foreach (var x in lst)
            {
                // An assay without a Title is left out of the list.
                if (string.IsNullOrEmpty(x.Title))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Changed-parts assay note options labelled by the note text itself, in database order,
        /// with empty notes skipped.
        /// </summary>
        public virtual async Task PrepareElevAssayNoteAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevChangedPartsAssayNote.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Note))
                {
                    continue;
                }

                // The full Note text becomes the option label, so long notes give long labels.
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Note });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Returns the employee flag stored as a generic attribute under
        /// IxtetiaDefaults.CustomerIsEmployeeAttribute; when the attribute is absent, nopCommerce
        /// returns the type default, so the customer counts as a non-employee.
        /// </summary>
        public bool IsEmployee(Customer customer)
        {
            // Waiting on .Result lets this bool method sit inside conditions of the async loops
            // below; each call is one attribute lookup, so every loop does one lookup per
            // customer.
            var isEmployee = _genericAttributeService.GetAttributeAsync<bool>(customer, IxtetiaDefaults.CustomerIsEmployeeAttribute).Result;
            return isEmployee;
        }

        /// <summary>
        /// Lists every customer flagged as an employee, newest first, labelled by full name with
        /// the email as fallback; unlike GetEmployeesOnlyAsync it does not check registration.
        /// </summary>
        public virtual async Task PrepareEmployeesAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // The whole customer table is read before filtering, so cost grows with all customers,
            // not only employees.
            var customers = await _customerRepository.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in customers)
            {
                if (!IsEmployee(x))
                {
                    continue;
                }

                var label = await _customerService.GetCustomerFullNameAsync(x);
                // A whitespace-only full name counts as missing. Example: full name " " makes the
                // label fall back to Email, which can itself be empty for customers without one.
                if (!string.IsNullOrWhiteSpace(label))
                {
                    items.Add(new SelectListItem { Value = x.Id.ToString(), Text = label });
                }
                else
                {
                    items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Email });
                }
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Lists registered customers that are not flagged as employees, newest first, with the
        /// same full-name-or-email label as the employee list.
        /// </summary>
        public virtual async Task PrepareCustomersAsync(IList<SelectListItem> items,
           bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var customers = await _customerRepository.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in customers)
            {
                // The || short-circuits, so employees are rejected without a registration check
                // and only non-employees cost an IsRegisteredAsync call.
                if (IsEmployee(x) || !await _customerService.IsRegisteredAsync(x))
                {
                    continue;
                }

                // The full name comes from the customer service, so the label follows however that
                // service builds names.
                var label = await _customerService.GetCustomerFullNameAsync(x);
                if (!string.IsNullOrWhiteSpace(label))
                {
                    items.Add(new SelectListItem { Value = x.Id.ToString(), Text = label });
                }
                else
                {
                    items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Email });
                }
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Same filter as PrepareCustomersAsync, but returns the customer entities in a new list,
        /// newest first; it is empty when no customer qualifies.
        /// </summary>
        public virtual async Task<IList<Customer>>
            GetCustomersOnlyAsync()
        {
            var items = new List<Customer>();
            var customers = await _customerRepository.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in customers)
            {
                // Keeps a customer only when not flagged as an employee and registered.
                if (IsEmployee(x) || !await _customerService.IsRegisteredAsync(x))
                {
                    continue;
                }

                items.Add(x);
            }

            return items;
        }
        /// <summary>
        /// Returns flagged employees that are also registered, newest first. A flagged but
        /// unregistered customer therefore appears in PrepareEmployeesAsync's list but not here.
        /// </summary>
        public virtual async Task<IList<Customer>>
            GetEmployeesOnlyAsync()
        {
            var items = new List<Customer>();
            var customers = await _customerRepository.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in customers)
            {
                // Example: flagged and registered is kept; flagged but unregistered is skipped;
                // not flagged is skipped without the registration lookup.
                if (!IsEmployee(x) || !await _customerService.IsRegisteredAsync(x))
                {
                    continue;
                }

                items.Add(x);
            }

            return items;
        }
        /// <summary>
        /// Quote options newest first by CreatedOnUtc, labelled by Title; quotes with an empty
        /// Title get no entry.
        /// </summary>
        public virtual async Task PrepareElevQuotesAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevQuoteRepository.GetAllAsync(
                query => query.OrderByDescending(sr => sr.CreatedOnUtc), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Title))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Opening-text options labelled by Description; this and the following galmeren methods
        /// all follow this pattern and differ only in the repository read.
        /// </summary>
        public virtual async Task PrepareOpeningsAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // No ordering is applied, so options appear in database order.
            var lst = await _galmeRenOpening.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Introduction-text options, skipping rows with an empty Description.
        /// </summary>
        public virtual async Task PrepareIntroDuctionsAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenIntroDuction.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Purpose-of-contract options labelled by Description.
        /// </summary>
        public virtual async Task PreparePurposeOfContractsAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenPurposeOfContract.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Supply-text options; rows without a Description are left out.
        /// </summary>
        public virtual async Task PrepareSuppliesAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenSupply.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Installation-text options labelled by Description, in database order.
        /// </summary>
        public virtual async Task PrepareInstallsAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenInstall.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Contract-value text options from the galmeren table, separate from the maintenance
        /// contract values listed earlier.
        /// </summary>
        public virtual async Task PrepareContractValuesAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenContractValue.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Warranty-text options labelled by Description.
        /// </summary>
        public virtual async Task PrepareWarrentiesAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenWarrenty.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Maintenance-text options from the galmeren table, not the maintenance contract
        /// repository.
        /// </summary>
        public virtual async Task PrepareMaintenancesAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenMaintenance.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Preparation-work options labelled by Description, with empty descriptions skipped.
        /// </summary>
        public virtual async Task PreparePreparationWorksAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenPreparationWork.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// General-condition options labelled by Description.
        /// </summary>
        public virtual async Task PrepareGeneralConditionsAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenGeneralCondition.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Contract-copy options; as with the other galmeren lists, only rows with a non-empty
        /// Description are offered.
        /// </summary>
        public virtual async Task PrepareContractCopiesAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _galmeRenContractCopy.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                if (string.IsNullOrEmpty(x.Description))
                {
                    continue;
                }

                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Description });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Machine-position options labelled by Name with no empty-name check, so nameless rows
        /// give blank entries.
        /// </summary>
        public virtual async Task PrepareElevMachinePositionAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevMachinePosition.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Machine-room-site options labelled by Name, in database order, empty names included.
        /// </summary>
        public virtual async Task PrepareElevMachineRoomSiteAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevMachineRoomSiteRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Maintenance contract options labelled by Title; empty titles are not skipped here,
        /// unlike the status report and quote lists.
        /// </summary>
        public virtual async Task PrepareElevMaintenanceContractAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevMaintenanceContractRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Contract options labelled by Title, unordered and unfiltered apart from soft deletion.
        /// </summary>
        public virtual async Task PrepareElevContractAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevContractRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Contract-extension options labelled by Title, including rows whose Title is empty.
        /// </summary>
        public virtual async Task PrepareElevContractExtensionAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevContractExtensionRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Title });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Operation-device options labelled by Name.
        /// </summary>
        public virtual async Task PrepareElevOperationDeviceAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevOperationDeviceRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Operation-method options labelled by Name, in database order.
        /// </summary>
        public virtual async Task PrepareElevOperationMethodAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevOperationMethodRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Manufacture-of options labelled by Name; no empty-name check.
        /// </summary>
        public virtual async Task PrepareElevManufactureOfAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevManufactureOfRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Build-type options labelled by Name.
        /// </summary>
        public virtual async Task PrepareElevBuildTypeAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevBuildTypeRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Machine-type options labelled by Name, in database order.
        /// </summary>
        public virtual async Task PrepareElevMachineTypeAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevMachineTypeRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Returns the stage types as fresh SelectListItem copies, loading them through the
        /// stage-type service only when the cache has no entry for the key.
        /// </summary>
        protected virtual async Task<List<SelectListItem>> GetElevStageListAsync(bool showHidden = true)
        {
            // showHidden becomes part of the key, so true and false are cached as two separate
            // entries; the loader itself does not use it.
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaDefaults.ElevStageTypesListKey, showHidden);

            // On a miss the loader fetches all stage types and maps each to Name and Id text;
            // later calls reuse the stored list until the cache entry expires or is removed.
            var _items = await _staticCacheManager.GetAsync(cacheKey, async () =>
            {
                var types = await _elevStageTypeService.GetAllElevStageTypesAsync();

                var list = types
                    .Select(m => new SelectListItem { Text = m.Name, Value = m.Id.ToString() })
                    .ToList();

                return list;
            });

            // Copying each cached item into a new object means a caller that sets Selected or
            // changes a label alters only its own copy, never the shared cached instances.
            var items = new List<SelectListItem>();
            foreach (var x in _items)
            {
                items.Add(new SelectListItem { Text = x.Text, Value = x.Value });
            }

            return items;
        }
        /// <summary>
        /// Same caching and copying as GetElevStageListAsync, but for stop types under
        /// IxtetiaDefaults.ElevStopTypesListKey.
        /// </summary>
        protected virtual async Task<List<SelectListItem>> GetElevStopTypeListAsync(bool showHidden = true)
        {
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaDefaults.ElevStopTypesListKey, showHidden);

            var _items = await _staticCacheManager.GetAsync(cacheKey, async () =>
            {
                var types = await _elevStopTypeService.GetAllElevStopTypesAsync();
                var list = types.Select(st => new SelectListItem { Text = st.Name, Value = st.Id.ToString() })
                    .ToList();

                return list;
            });

            // New objects again keep callers from changing the cached stop-type items.
            var items = new List<SelectListItem>();
            foreach (var x in _items)
            {
                items.Add(new SelectListItem { Text = x.Text, Value = x.Value });
            }

            return items;
        }
        /// <summary>
        /// Door-type options labelled by Name, read directly from the repository without caching.
        /// </summary>
        public virtual async Task PrepareElevDoorTypesAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevDoorTypeRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        /// <summary>
        /// Fills stop-type options from the cached list rather than a repository, so newly added
        /// stop types appear only once the cached entry is refreshed.
        /// </summary>
        public virtual async Task PrepareElevStopTypesAsync(IList<SelectListItem> items,
    bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Always passes true, so only the showHidden true cache entry is used here.
            var _list = await GetElevStopTypeListAsync(true);
            foreach (var x in _list)
            {
                // Items are copied a second time into the caller's list, keeping the cache
                // untouched even if the caller changes them.
                items.Add(new SelectListItem { Value = x.Value, Text = x.Text });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Stage-type options from the cached stage-type list, with the same copying and
        /// default-entry step as the stop types.
        /// </summary>
        public virtual async Task PrepareElevStageTypesAsync(IList<SelectListItem> items,
            bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var _list = await GetElevStageListAsync(true);
            foreach (var x in _list)
            {
                items.Add(new SelectListItem { Value = x.Value, Text = x.Text });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Stop-reason options labelled by Name, read directly from the repository rather than
        /// through the cached stop-type list.
        /// </summary>
        public virtual async Task PrepareElevStopResonAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevStopResonRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Finishing options labelled by Name, in database order, with the default entry inserted
        /// at the head last.
        /// </summary>
        public virtual async Task PrepareElevFinishingAsync(IList<SelectListItem> items,
        bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var lst = await _elevFinishingRepository.GetAllAsync(
                query => query.Select(sr => sr), null, false);

            foreach (var x in lst)
            {
                items.Add(new SelectListItem { Value = x.Id.ToString(), Text = x.Name });
            }

            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}
