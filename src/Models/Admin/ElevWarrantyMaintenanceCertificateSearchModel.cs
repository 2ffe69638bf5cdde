/*
 * Carries the filter values and dropdown choices for an admin search over warranty maintenance
 * certificates, building on BaseSearchModel. Each of the three integer id filters pairs with a
 * list of SelectListItem that holds its choices, and the constructor starts those lists empty
 * rather than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a elev maintenance card search model
    /// </summary>
    public record ElevWarrantyMaintenanceCertificateSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Starts all three option lists empty so that code filling them can call Add at once; they
        /// stay non-null unless a caller assigns null to the properties.
        /// </summary>
        public ElevWarrantyMaintenanceCertificateSearchModel()
        {
            AvailableCustomers = new List<SelectListItem>();
            AvailableReceiptReports = new List<SelectListItem>();
            AvailableElevTypes = new List<SelectListItem>();
        }

        /// <summary>
        /// Nullable, so either end of the creation date range can be left open; the DateNullable
        /// hint selects the editor template of that name.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
        public string SearchTitle { get; set;}

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchWarrantyMaintenanceCertificateNum")]
        public string SearchWarrantyMaintenanceCertificateNum { get; set; }

        /// <summary>
        /// Holds the value of the item chosen from AvailableElevTypes; as a non-nullable int it is
        /// 0 when the form posts no value.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchElevTypeId")]
        public int SearchElevTypeId { get; set; }

        public IList<SelectListItem> AvailableElevTypes { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchCustomerId")]
        public int SearchCustomertId { get; set; }
        
        public IList<SelectListItem> AvailableCustomers { get; set; }
        
        /// <summary>
        /// Takes its value from the item chosen in AvailableReceiptReports.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.SearchElevReceiptReportId")]
        public int SearchElevReceiptReportId { get; set; }
        
        public IList<SelectListItem> AvailableReceiptReports { get; set; }
    }
}
