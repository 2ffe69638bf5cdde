/*
 * Door type lookup, referenced by ElevDoorTypeId on external doors and on product links.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_door_type : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string FullDescription { get; set; }
}
