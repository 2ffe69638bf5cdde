/*
 * Lookup for a machine position, referenced by ElevMachinePositionId on elev_gen_elevator.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_machine_position : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string FullDescription { get; set; }
}
