using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Supply clause quoted to the customer, referenced by GalmeRenSupplyId on elev_quote.
/// </summary>
public class galmeren_supply : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string Body { get; set; }
    public bool? DefaultRecord { get; set; }

    public DateTime? SupplyStartDateUtc { get; set; }

    /// <summary>
    /// Measured in days, while the maintenance and warranty periods use months and years.
    /// </summary>
    public int? SupplyPeriodDays { get; set; }

    /// <summary>
    /// Kept apart from start plus period; nothing here keeps the two in step.
    /// </summary>
    public DateTime? SupplyEndDateUtc { get; set; }

    public bool? SupplyFinished { get; set; }
}
