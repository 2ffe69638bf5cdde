/*
 * Lookup for an operation device, referenced by ElevOperationDeviceId on elev_gen_elevator.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_operation_device : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string FullDescription { get; set; }
}
