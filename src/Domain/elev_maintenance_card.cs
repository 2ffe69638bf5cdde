/*
 * Maintenance card covering a start and end period for one or more elevators. It links to an
 * elevator and to an install or maintenance contract, along with a manager, a technician and a
 * customer. Visits point back to it through ElevMaintenanceCardId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_maintenance_card : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public string Name { get; set; }

    public string Description { get; set; }

    public DateTime MaintenanceStartDateUtc { get; set; }

    public DateTime MaintenanceEndDateUtc { get; set; }
    /// <summary>
    /// This starts as false on construction but stays nullable, so a stored null is still possible.
    /// </summary>
    public bool? MaintenanceEnded { get; set; } = false;
    public string ElevatorNum { get; set; }

    /// <summary>
    /// عدد المصاعد
    /// </summary>
    public int ElevatorNumbers { get; set; }

    public int? ElevGenElevatorId { get; set; }

    public int? InstallContractId { get; set; }

    public int? MaintenanceContractId { get; set; }

    public int MaintenanceManagerId { get; set; }

    public int TechnianId { get; set; }

    public bool SubjectToAcl { get; set; }

    public int CustomerId { get; set; }

    /// <summary>
    /// The three type flags are independent bools, and nothing here stops several of them, or none,
    /// from being set.
    /// </summary>
    public bool FreeMaintenanceType { get; set; }

    public bool PaidMaintenanceType { get; set; }

    public bool QuickMaintenanceType { get; set; }

    public DateTime CreatedOnUtc { get; set; }
}
