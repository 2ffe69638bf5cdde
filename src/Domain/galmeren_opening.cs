using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Opening clause of a contract, referenced by GalmeRenOpeningId.
/// </summary>
public class galmeren_opening : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string Description { get; set; }

    public string Body { get; set; }
    /// <summary>
    /// Nullable flag; null and false are both "not the default" unless the reading code says
    /// otherwise.
    /// </summary>
    public bool? DefaultRecord { get; set; }
}
