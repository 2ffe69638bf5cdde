/*
 * Machine type lookup that also ties each type to one product through ProductId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_machine_type : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string Description { get; set; }
    public int ProductId { get; set; }
}
