/*
 * Localizable entity galmeren_generalcondition with a name, short and full descriptions and a
 * nullable DefaultRecord flag; Id comes from BaseEntity.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class galmeren_generalcondition : BaseEntity, ILocalizedEntity
    {
        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? FullDescription { get; set; }

        public bool? DefaultRecord { get; set; }

    }
}
