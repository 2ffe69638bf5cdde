/*
 * Maintenance contract header for a number of elevators of one type, holding dates, a number,
 * approvals, store, corporation, customer and manager. Its pricing is the value record named by
 * ElevMaintenanceContractValueId, and its conditions point back through ElevMaintenanceContractId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_maintenance_contract : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public DateTime MaintenanceContractDateUtc { get; set; }

    /// <summary>
    /// The start and end dates are required, and nothing here checks that the end comes after the
    /// start.
    /// </summary>
    public DateTime MaintenanceContractStartDateUtc { get; set; }

    public DateTime MaintenanceContractEndDateUtc { get; set; }

    public string MaintenanceContractNum { get; set; }

    public string Title { get; set; }

    public bool ApprovedByCustomer { get; set; }

    public bool ApprovedByOwner { get; set; }

    public int StoreId { get; set; }

    public int ElevMaintenanceContractValueId { get; set; }
    public int CustomerId { get; set; }

    public int ElevTypeId { get; set; }
    public int ElevatorsNumber { get; set; }
    public int CorporateId { get; set; }

    public int MaintenanceManagerId { get; set; }

    public bool SubjectToAcl { get; set; }

    public DateTime CreatedOnUtc { get; set; }
}
