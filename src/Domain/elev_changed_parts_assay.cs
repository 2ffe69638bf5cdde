/*
 * Header record for a changed-parts assay on one elevator, carrying its title, date, invoice,
 * customer, region and approval details. Its priced lines and its notes live in separate records
 * that point back through ElevChangedPartsAssayId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_changed_parts_assay : BaseEntity, ILocalizedEntity, IAclSupported
{
    public string Title { get; set; }
    public bool CustomerApproved { get; set; }
    public string ElevatorNum { get; set; }
    public bool Deleted { get; set; }

    public bool SubjectToAcl { get; set; }

    public DateTime? AssayDate { get; set; }

    public string InvoiceNum { get; set; }
    public int ElevStatusReportId { get; set; }
    /// <summary>
    /// This is nullable here, while elev_contract's CorporateId is a plain int, so an assay may
    /// have no corporation.
    /// </summary>
    public int? CorporateId { get; set; }

    public string CustomerName { get; set; }

    public string Region { get; set; }
    public DateTime? ExpireDate { get; set; }
}
