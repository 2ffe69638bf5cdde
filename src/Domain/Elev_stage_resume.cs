/*
 * Logs a resume of a stage with its reason id and an optional UTC date.
 */
using Nop.Core;
using System;
using Nop.Core.Domain.Localization;


namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage_resume:BaseEntity
    {
        public int StageId { get; set; }
        public int ResumeReasonId { get; set; }
        public DateTime? ResumeDateUtc { get; set; }
    }
}
