using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Purpose-of-contract clause, referenced by GalmeRenPurposeOfContractId on elev_contract.
/// </summary>
public class galmeren_purposeofcontract : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string Body { get; set; }
    /// <summary>
    /// Nullable default marker, as on the other clause types.
    /// </summary>
    public bool? DefaultRecord { get; set; }
}
