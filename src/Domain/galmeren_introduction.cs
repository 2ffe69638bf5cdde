using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Clause text for the introduction section of a contract; a contract points to one record through
/// GalmeRenIntroDuctionId.
/// </summary>
public class galmeren_introduction : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string Body { get; set; }
    /// <summary>
    /// Nullable, so an unset value is distinct from false; code that picks a default clause should
    /// treat null as not the default.
    /// </summary>
    public bool? DefaultRecord { get; set; }
}
