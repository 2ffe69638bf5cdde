/*
 * Lookup of stage types by name and description, referenced by elev_stage_detail.ElevStageTypeId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;


namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage_type:BaseEntity,ILocalizedEntity
    {
        public string Name { get; set; }
        public string FullDescription { get; set; }
    }
}
