/*
 * External plate specification tied to one product, with free-text Type, MainStop and OtherStops
 * fields, where OtherStops is a single string rather than a list.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_gen_external_plate : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string Description { get; set; }

    public int ProductId { get; set; }

    public string Type { get; set; }

    public string MainStop { get; set; }

    public string OtherStops { get; set; }
}
