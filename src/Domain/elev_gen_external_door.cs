/*
 * External door specification holding a product, the BuildOf text, a width and a height as
 * decimals with no unit stated, and a door type through ElevDoorTypeId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_gen_external_door : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string Description { get; set; }
    public int ProductId { get; set; }

    public string BuildOf { get; set; }

    public decimal Width { get; set; }

    public decimal Height { get; set; }

    public int ElevDoorTypeId { get; set; }
}
