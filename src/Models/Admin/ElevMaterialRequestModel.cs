/*
 * Admin view model for creating or editing one material request. It carries the request's own
 * fields, each foreign key id paired with a name string for display, per-language titles in
 * Locales, and dropdown option lists for elevators, contracts, stages and requesters. A nested
 * detail search model travels with it so the same page can list the request's detail rows. The
 * constructor fills every collection and the nested model before any caller uses them.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaterialRequestModel : BaseNopEntityModel, ILocalizedModel<ElevMaterialRequestLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Starts every list and the nested search model as empty instances, so code that fills the
        /// dropdowns or locales can add to them without null checks.
        /// </summary>
        public ElevMaterialRequestModel()
        {
            Locales = new List<ElevMaterialRequestLocalizedModel>();
            this.AvailableStageDetails = new List<SelectListItem>();
            this.AvailableRequesters = new List<SelectListItem>();
            this.AvailableContracts = new List<SelectListItem>();
            this.AvailableElevGenElevators = new List<SelectListItem>();
            this.ElevMaterialRequestDetailSearchModel = new ElevMaterialRequestDetailSearchModel();
        }

        #endregion

        #region Propertie
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.Name")]
        public string Title { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.Description")]
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a request with no date set binds as null instead of a default DateTime.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.RequestDateUtc")]
        public DateTime? RequestDateUtc { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ForDamage")]
        public bool ForDamage { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.RequesterId")]
        public int RequesterId { get; set; }
        /// <summary>
        /// Display text for RequesterId; unlike the id it accompanies, it has no resource label
        /// attribute.
        /// </summary>
        public string RequesterName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ContractId")]
        public int ContractId { get; set; }
        public string ContractName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ElevGenElevatorId")]
        public int ElevGenElevatorId { get; set; }
        public string ElevGenElevatorName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.StageId")]
        public int StageId { get; set; }
        public string StageName { get; set; }
        public IList<SelectListItem> AvailableElevGenElevators { get; set; }
        public IList<SelectListItem> AvailableContracts { get; set; }
        public IList<SelectListItem> AvailableStageDetails { get; set; }
        public IList<SelectListItem> AvailableRequesters { get; set; }
        public IList<ElevMaterialRequestLocalizedModel> Locales { get; set; }
        public ElevMaterialRequestDetailSearchModel ElevMaterialRequestDetailSearchModel { get; set; }
        #endregion


    }
}
