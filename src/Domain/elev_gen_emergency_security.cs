/*
 * Holds a name and a description, plus a second name and description for electrical connections.
 * Linked products carry ElevGenEmergencySecurityId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// وسائل الطوارئ والسلامة
/// </summary>
public class elev_gen_emergency_security : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string Description { get; set; }

    public string ElectricalConnectionsName { get; set; }

    public string ElectricalConnectionsNameDescription { get; set; }
}
