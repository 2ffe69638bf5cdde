/*
 * Logs a stop of a stage with its elev_stop_reason id and an optional UTC date.
 */
using Nop.Core;
using System;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage_stop:BaseEntity
    {
        public int StageId { get; set; }
        public int StopReasonId { get; set; }
        public DateTime? StopDateUtc { get; set; }
    }
}
