/*
 * Declares the shared contract for filling admin drop-down lists and for telling employees from
 * customers. Most members take an IList<SelectListItem> to fill in place with options for one kind
 * of record, plus the optional withSpecialDefaultItem and defaultItemText, and one variant also
 * takes a parent stage id. Besides those, IsEmployee checks a single Customer, while
 * GetCustomersOnlyAsync and GetEmployeesOnlyAsync return Customer lists rather than filling
 * options.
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
    public interface IElevAdminModelFactory
    {
        /// <summary>
        /// Every method shaped like this one returns a plain Task and fills the list it is given,
        /// so the options exist only in the caller's list after the await. Because the parameter is
        /// IList&lt;SelectListItem&gt;, any mutable list of options works, such as a
        /// List&lt;SelectListItem&gt; held on a view model. A caller omitting the last two
        /// arguments gets withSpecialDefaultItem true and defaultItemText null.
        /// </summary>
        Task PrepareElevStatusReportAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenExternalDoorAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenGuidsAndHooksAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenCabinAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenInternalPlateAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenExternalPlateAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenEmergencySecurityAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevAdditionalWorkAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevReceiptReportsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevGenElevatorAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevMaintenanceContractValueAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevCorporationAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevStageAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Unlike PrepareElevStageDetailAsync, this variant also takes elevStageId, placed before
        /// the optional flags, so callers supply it before any of them or pass arguments by name.
        /// </summary>
        Task PrepareElevStageDetailForParentElevStageAsync(IList<SelectListItem> items, int elevStageId, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevStageDetailAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevResumeResonAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevAddressAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevAssayNoteAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevChangedPartsAssaysAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// The only member that does not return a Task: it answers for a single Customer the caller
        /// already holds, so nothing is awaited.
        /// </summary>
        bool IsEmployee(Customer customer);

        /// <summary>
        /// PrepareEmployeesAsync and PrepareCustomersAsync fill option lists of text and value
        /// pairs, whereas GetEmployeesOnlyAsync and GetCustomersOnlyAsync below return the Customer
        /// entities themselves for callers that need more than that.
        /// </summary>
        Task PrepareEmployeesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareCustomersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task<IList<Customer>> GetCustomersOnlyAsync();

        Task<IList<Customer>> GetEmployeesOnlyAsync();

        Task PrepareElevQuotesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareOpeningsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareIntroDuctionsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PreparePurposeOfContractsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareSuppliesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareInstallsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareContractValuesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareWarrentiesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareMaintenancesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PreparePreparationWorksAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareGeneralConditionsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareContractCopiesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevMachinePositionAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevMachineRoomSiteAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevMaintenanceContractAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevContractAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevContractExtensionAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevOperationDeviceAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevOperationMethodAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevManufactureOfAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevBuildTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevMachineTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevDoorTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevStopTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevStageTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevStopResonAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        Task PrepareElevFinishingAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }
}
