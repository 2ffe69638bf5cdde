/*
 * Collects the admin filter values for listing maintenance cards, on top of the paging fields
 * inherited from BaseSearchModel. The filters are a created-on date range, free text, an elevator
 * number, ended and type options, and customer, elevator and contract ids. Each dropdown filter
 * has a matching list of select items that fills it. The constructor sets every list to empty, so
 * they can be filled before the view renders.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a elev maintenance card search model
    /// </summary>
    public record ElevMaintenanceCardSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Starts all six option lists empty, so items can be added right after construction
        /// without a null check.
        /// </summary>
        public ElevMaintenanceCardSearchModel()
        {
            AvailableCustomers = new List<SelectListItem>();
            AvailableElevators = new List<SelectListItem>();
            AvailableInstallContracts = new List<SelectListItem>();
            AvailableMaintenanceContracts = new List<SelectListItem>();
            AvailableMaintenanceTypOptions = new List<SelectListItem>();
            AvailableMaintenanceEndedOptions = new List<SelectListItem>();
        }

        #region  Properties

        /// <summary>
        /// Both ends are nullable, so either side of the date range can be left open; the
        /// DateNullable hint selects an editor template that accepts no value.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchText")]
        public string SearchText { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchWarrantyMaintenanceCertificateNum")]
        public string SearchElevatorNum { get; set; }

        /// <summary>
        /// Nullable, unlike the id filters below, so when no choice is bound this stays null rather
        /// than 0.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchMaintenanceEndedId")]
        public int? SearchMaintenanceEndedId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchMaintenanceTypeId")]
        public int? SearchMaintenanceTypeId { get; set; }

        /// <summary>
        /// A plain int, so when nothing is bound this stays 0, as do the other non-nullable id
        /// filters.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.InstallContractId")]
        public int SearchInstallContractId { get; set; }
        public IList<SelectListItem> AvailableInstallContracts { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceContractId")]
        public int SearchMaintenanceContractId { get; set; }
        public IList<SelectListItem> AvailableMaintenanceContracts { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchCustomerId")]
        public int SearchCustomerId { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchElevReceiptReportId")]
        public int SearchElevatorId { get; set; }
        public IList<SelectListItem> AvailableElevators { get; set; }

        public IList<SelectListItem> AvailableMaintenanceTypOptions { get; set; }
        public IList<SelectListItem> AvailableMaintenanceEndedOptions { get; set; }
        #endregion
    }
}
