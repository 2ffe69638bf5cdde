/*
 * Admin view model that adds an install price to a product entity, plus three multi-select pairs,
 * each pairing the ids chosen for stages, stops or door types with the options offered.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevProductExtentionModel : BaseNopEntityModel
    {
        #region Ctor

        /// <summary>
        /// Starts every id list and option list empty rather than null, so a view can enumerate
        /// them before any options are loaded.
        /// </summary>
        public ElevProductExtentionModel()
        {
            SelectedStopsIds = new List<int>();
            AvailableStops = new List<SelectListItem>();
            SelectedStageIds = new List<int>();
            AvailableStages = new List<SelectListItem>();
            SelectedDoorTypesIds = new List<int>();
            AvailableDoorTypes = new List<SelectListItem>();
        }

        #endregion Ctor

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProcuctInstallPrice")]
        public decimal ProductInstallPrice { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.SelectedStageIds")]
        public IList<int> SelectedStageIds { get; set; }
        /// <summary>
        /// Options shown in the stage picker; the chosen values land in SelectedStageIds.
        /// </summary>
        public IList<SelectListItem> AvailableStages { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.SelectedStopsIds")]
        public IList<int> SelectedStopsIds { get; set; }
        public IList<SelectListItem> AvailableStops { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.SelectedDoorTypesIds")]
        public IList<int> SelectedDoorTypesIds { get; set; }
        public IList<SelectListItem> AvailableDoorTypes { get; set; }
        #endregion Properties
    }
}
