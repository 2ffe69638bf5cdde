/*
 * Receipt report for one elevator under a contract, holding a number, a date, title, header,
 * footer and pledge texts, customer and owner approvals, and a representative from each side.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_receipt_report : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public string ReportNumber { get; set; }

    public DateTime? ReportDateUtc { get; set; }

    public string Title { get; set; }

    public int CustomerId { get; set; }

    public bool ApprovedByCustomer { get; set; }

    public bool ApprovedByOwner { get; set; }

    public int ElevGenElevatorId { get; set; }

    public string PledgeTitle { get; set; }

    /// <summary>
    /// Deleted is a plain flag here, because this class does not implement ISoftDeletedEntity.
    /// </summary>
    public bool Deleted { get; set; }

    public bool SubjectToAcl { get; set; }

    public string Header { get; set; }

    public string Footer { get; set; }

    public int ContractId { get; set; }

    public int EnterpriseRepresentativeId { get; set; }
    public int CustomerRepresentativeId { get; set; }
}
