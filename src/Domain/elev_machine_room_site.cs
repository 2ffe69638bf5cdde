/*
 * Lookup for a machine room site, referenced by ElevMachineRoomSiteId on elev_gen_elevator.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_machine_room_site : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string FullDescription { get; set; }
}
