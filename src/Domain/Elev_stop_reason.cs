/*
 * Lookup of named stop reasons with descriptions, referenced by elev_stage_stop.StopReasonId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stop_reason:BaseEntity,ILocalizedEntity
    {
        public string Name { get; set; }
        public string FullDesription { get; set; }
    }
}
