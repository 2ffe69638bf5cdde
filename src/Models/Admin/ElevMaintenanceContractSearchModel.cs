/*
 * Carries the filter values that an admin list page for elevator maintenance contracts posts back,
 * along with the option lists that fill its dropdowns. Each integer filter pairs with an Available
 * list whose items supply the values a user can pick. The two nullable dates bound a range on
 * creation date. The record inherits the members of BaseSearchModel alongside these filters.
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
    /// Represents an elevator maintenance contract search model
    /// </summary>
    public partial record ElevMaintenanceContractSearchModel : BaseSearchModel
    {
        #region Ctor

        public ElevMaintenanceContractSearchModel()
        {
            // All five option lists start empty rather than null, so the model can be bound or
            // rendered before any caller adds items to them.
            AvailableApprovedByCustomerOptions = new List<SelectListItem>();
            AvailableApprovedByOwnerOptions = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableElevators = new List<SelectListItem>();
            AvailableElevTypes = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// A plain int has no null state, so it reads 0 whenever the form posts no value for this
        /// filter.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }

        public IList<SelectListItem> AvailableApprovedByCustomerOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }

        public IList<SelectListItem> AvailableApprovedByOwnerOptions { get; set; }

        /// <summary>
        /// The property is nullable, so a lower bound left unset stays null instead of
        /// DateTime.MinValue, and the DateNullable hint picks an editor that can send back an empty
        /// value.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
        public string SearchTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchWarrantyMaintenanceCertificateNum")]
        public string SearchContractNum { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchElevTypeId")]
        public int SearchElevTypeId { get; set; }

        public IList<SelectListItem> AvailableElevTypes { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchCustomerId")]
        public int SearchCustomertId { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        /// <summary>
        /// Holds the value chosen from AvailableElevators.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchElevReceiptReportId")]
        public int SearchElevatorId { get; set; }

        public IList<SelectListItem> AvailableElevators { get; set; }

        #endregion
    }
}
