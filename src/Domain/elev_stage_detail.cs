/*
 * Entity for one step within a stage, linked to elev_stage by ElevStageId and typed by
 * ElevStageTypeId, with optional stop and door types.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage_detail : BaseEntity, ILocalizedEntity
    {
        public int ElevStageId { get; set; }
        public bool IsWorking { get; set; }
        public string StageNote { get; set; }
        public int ElevStageTypeId { get; set; }
        public int? ElevStopTypeId { get; set; }
        public int? ElevDoorTypeId { get; set; }
        /// <summary>
        /// The start and end dates are optional UTC values, and the delivery flags are nullable, so
        /// a null flag stays distinct from false.
        /// </summary>
        public DateTime? StageStartDateUtc { get; set; }
        public DateTime? StageEndDateUtc { get; set; }
        public bool? StageInitialDelivery { get; set; }
        public bool? StageLastDelivery { get; set; }

        public int TechnicianId { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
    }
}
