/*
 * Holds the filters for an elevator status report admin search: three integer choices for
 * warranty, maintenance and new-elevator status, each paired with its own list of dropdown
 * options, plus a search title and an optional created-on date range. The constructor gives each
 * option list an empty list before anything else touches the model. Paging settings come from
 * BaseSearchModel.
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
    /// Represents an elevator status report search model
    /// </summary>
    public partial record ElevStatusReportSearchModel : BaseSearchModel
    {
        #region Ctor

        public ElevStatusReportSearchModel()
        {
            // All three option lists start empty rather than null, so code can add options or loop
            // over them without a null check.
            AvailableIsWarrentyElevatorOptions = new List<SelectListItem>();
            AvailableIsMaintenanceElevatorOptions = new List<SelectListItem>();
            AvailableIsNewElevatorIdOptions = new List<SelectListItem>();
        }

        #endregion


      

        /// <summary>
        /// As a plain int this defaults to 0 when no value is bound.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.IsWarrentyElevator")]
        public int IsWarrentyElevatorId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.IsMaintenanceElevator")]
        public int IsMaintenanceElevatorId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.IsNewElevator")]
        public int IsNewElevatorId { get; set; }

        public IList<SelectListItem> AvailableIsWarrentyElevatorOptions { get; set; }
        public IList<SelectListItem> AvailableIsMaintenanceElevatorOptions { get; set; }
        public IList<SelectListItem> AvailableIsNewElevatorIdOptions { get; set; }




        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.SearchTitle")]
        public string SearchTitle { get; set; }


        /// <summary>
        /// Nullable, so a missing start date stays null instead of DateTime.MinValue, and the
        /// DateNullable hint picks the matching editor template.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        /// <summary>
        /// Null here leaves the range open at its upper end.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }
    }
}
