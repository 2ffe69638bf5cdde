/*
 * Links one product to a cabin through ElevGenCabinId, with an optional DisplayOrder.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_gen_cabin_product : BaseEntity, ILocalizedEntity
{
    public int ProductId { get; set; }
    public int ElevGenCabinId { get; set; }
    public int? DisplayOrder { get; set; }
}
