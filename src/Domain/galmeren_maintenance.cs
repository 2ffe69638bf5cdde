using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Maintenance clause quoted to the customer; a quote points to one record through
/// GalmeRenMaintenanceId.
/// </summary>
public class galmeren_maintenance : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }

    public string Body { get; set; }
    /// <summary>
    /// Null means the state was never recorded, which is distinct from false.
    /// </summary>
    public bool? MaintenanceFinished { get; set; }
    public bool? DefaultRecord { get; set; }

    /// <summary>
    /// Stored as UTC, like every field here ending in Utc; convert to local time only for display.
    /// </summary>
    public DateTime? MaintenanceStartDateUtc { get; set; }

    public DateTime? MaintenanceEndDateUtc { get; set; }

    /// <summary>
    /// Whole months; nothing in this type ties it to the start and end dates, so all three can
    /// disagree unless the writing code keeps them in step.
    /// </summary>
    public int? MaintenanceMonths { get; set; }
}
