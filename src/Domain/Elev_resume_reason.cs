/*
 * Lookup of named resume reasons with a longer description, referenced by
 * elev_stage_resume.ResumeReasonId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_resume_reason:BaseEntity,ILocalizedEntity
    {
        public string Name { get; set; }
        public string FullDesription { get; set; }
    }
}
