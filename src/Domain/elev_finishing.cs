/*
 * Lookup record for a finishing option, holding a name and a description.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_finishing : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string FullDescription { get; set; }
}
