/*
 * Lookup record named by ElevManufactureOfId on cabins, holding a name and a description.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_manufacture_of : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string FullDescription { get; set; }
}
