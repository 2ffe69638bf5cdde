/*
 * Warranty clause record with body text and separate terms for the machine, counted in years, and
 * for other parts, counted in months. Each term has its own end date and finished flag.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class galmeren_warrenty : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string Body { get; set; }
    public bool? DefaultRecord { get; set; }
    public DateTime? WarrentyStartDateUtc { get; set; }

    public int? WarrentyOnMachineYears { get; set; }

    public int? WarrentyOnOtherPartsMonths { get; set; }

    /// <summary>
    /// Both end dates are stored values and are not derived here from the start date plus the year
    /// or month counts.
    /// </summary>
    public DateTime? WarrentyMachineEndDateUtc { get; set; }

    public DateTime? WarrentyOtherPartsEndDateUtc { get; set; }

    public bool? WarrentyOnMachineFinished { get; set; }

    public bool? WarrentyOnOtherPartsFinished { get; set; }
}
