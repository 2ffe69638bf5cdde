/*
 * Filter criteria for the admin list of material requests, extending the base search model. A
 * title text, an optional creation date range and three id selectors narrow the results. The
 * constructor starts the three dropdown option lists empty so they can be filled before the page
 * renders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevMaterialRequestSearchModel : BaseSearchModel
    {
        #region Ctor

        public ElevMaterialRequestSearchModel()
        {
            this.AvailableStageDetails = new List<SelectListItem>();
            this.AvailableContracts = new List<SelectListItem>();
            this.AvailableElevGenElevators = new List<SelectListItem>();
        }

        #endregion

        #region Properties
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.SearchTitle")]
        public string SearchTitle { get; set; }
        /// <summary>
        /// Both range ends are nullable and use the DateNullable editor hint, so either bound can
        /// be left blank.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }
        /// <summary>
        /// These are plain int fields, so a filter missing from the posted form binds to zero.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.SearchElevGenElevators")]
        public int SearchElevGenElevatorId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.SearchContracts")]
        public int SearchContractId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.SearchStageDetails")]
        public int SearchStageDetailId { get; set; }
       
        /// <summary>
        /// Option lists for the three dropdowns; the edit model's AvailableRequesters has no
        /// counterpart here.
        /// </summary>
        public IList<SelectListItem> AvailableElevGenElevators { get; set; }
        public IList<SelectListItem> AvailableContracts { get; set; }
        public IList<SelectListItem> AvailableStageDetails { get; set; }

        #endregion
    }
}
