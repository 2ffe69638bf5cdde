/*
 * Cabin specification holding a product, an internal size, emergency lighting text and the maker
 * id in ElevManufactureOfId. Further products attach through elev_gen_cabin_product.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_gen_cabin : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }

    public int ProductId { get; set; }
    public string InternalSize { get; set; }
    public int ElevManufactureOfId { get; set; }
    public string EmergencyLighting { get; set; }
}
