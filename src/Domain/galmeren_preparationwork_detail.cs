using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// One line of preparation work, owned by the galmeren_preparationwork named in
/// GalmeRenPreparationWorkId.
/// </summary>
public class galmeren_preparationwork_detail : BaseEntity, ILocalizedEntity
{
    public int GalmeRenPreparationWorkId { get; set; }

    /// <summary>
    /// Nullable, so sorting by it must decide where lines without an order go.
    /// </summary>
    public int? DisplayOrder { get; set; }

    public string PreprationWork { get; set; }
}
