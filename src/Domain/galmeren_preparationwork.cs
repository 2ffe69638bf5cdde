using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Header for preparation work; its lines are kept in galmeren_preparationwork_detail.
/// </summary>
public class galmeren_preparationwork : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string Body { get; set; }
    /// <summary>
    /// Nullable default marker, handled the same way as on the other clause types.
    /// </summary>
    public bool? DefaultRecord { get; set; }
}
