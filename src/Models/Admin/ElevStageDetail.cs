/*
 * Holds one stage detail for an admin form: its stage, stop and door type ids, its start and end
 * dates, its working and delivery flags, a technician and a note. Each id has a select list of
 * choices and a name string for display text. Locales keeps one per-language copy of the note
 * through the ILocalizedModel contract. Because these are records, two models compare equal by
 * property values, and their lists compare by reference.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevStageDetailModel : BaseNopEntityModel, ILocalizedModel<ElevStageDetailLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Starts every list empty rather than null, so a new model can be filled or rendered
        /// without null checks, though the setters can still replace the lists.
        /// </summary>
        public ElevStageDetailModel()
        {
            Locales = new List<ElevStageDetailLocalizedModel>();
            AvailableTechnicians = new List<SelectListItem>();
            AvailableElevStageTypes = new List<SelectListItem>();
            AvailableElevStopTypes = new List<SelectListItem>();
            AvailableElevDoorTypes = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Has no display resource key, unlike the labelled fields below.
        /// </summary>
        public int ElevStageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.Notes")]
        public string StageNote { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.StartDateUtc")]
        public DateTime? StageStartDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.ElevStageTypeId")]
        public int ElevStageTypeId { get; set; }

        /// <summary>
        /// Nullable, so a detail can have no stop type, while the stage type above is a plain int
        /// that is 0 when unset.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.ElevStopTypeId")]
        public int? ElevStopTypeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.ElevDoorTypeId")]
        public int? ElevDoorTypeId { get; set; }

        /// <summary>
        /// Display text paired with the ids, with no resource label of their own.
        /// </summary>
        public string ElevStageTypeName { get; set; }
        public string ElevStopTypeName { get; set; }
        public string ElevDoorTypeName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.EndDateUtc")]
        public DateTime? StageEndDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.StoppedOrResumed")]
        public bool IsWorking { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.StageInitialDelivery")]
        public bool StageInitialDelivery { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.StageLastDelivery")]
        public bool StageLastDelivery { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.TechnicianId")]
        public int TechnicianId { get; set; }

        /// <summary>
        /// Uses the same resource key as TechnicianId, so both show one label.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.TechnicianId")]
        public string TechnicianName { get; set; }

        public IList<SelectListItem> AvailableTechnicians { get; set; }
        public IList<SelectListItem> AvailableElevStageTypes { get; set; }
        public IList<SelectListItem> AvailableElevStopTypes { get; set; }
        public IList<SelectListItem> AvailableElevDoorTypes { get; set; }
        public IList<ElevStageDetailLocalizedModel> Locales { get; set; }

        #endregion
    }

    public record ElevStageDetailLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Says which language this copy of the note belongs to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_detail.Notes")]
        public string StageNote { get; set; }
    }
}
