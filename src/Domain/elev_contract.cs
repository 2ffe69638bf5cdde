/*
 * Stores an installation contract header: its number and date, store, corporation and customer,
 * the int QuoteId it came from, and approval flags for the customer and the owner. The Deleted
 * flag meets nopCommerce's ISoftDeletedEntity convention.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// Installation contract built from a quote, made up of clause records referenced by the GalmeRen
/// ids.
/// </summary>
public class elev_contract : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported, ISoftDeletedEntity
{
    public DateTime ContractDateUtc { get; set; }
    public string ContractNum { get; set; }
    public string Title { get; set; }
    public bool Deleted { get; set; }
    public bool SubjectToAcl { get; set; }
    public int CorporateId { get; set; }
    public int StoreId { get; set; }
    public int QuoteId { get; set; }
    /// <summary>
    /// The customer and owner approvals are independent flags, and neither one implies the other.
    /// </summary>
    public bool ApprovedByCustomer { get; set; }
    public bool ApprovedByOwner { get; set; }
    public int CustomerId { get; set; }

    /// <summary>
    /// The six GalmeRen ids are non-nullable ints with no navigation properties, so a section that
    /// was never set reads as 0.
    /// </summary>
    public int GalmeRenOpeningId { get; set; }
    public int GalmeRenIntroDuctionId { get; set; }
    public int GalmeRenPurposeOfContractId { get; set; }
    public int GalmeRenContractValueId { get; set; }
    public int GalmeRenGeneralConditionId { get; set; }
    public int GalmeRenContractCopyId { get; set; }

    /// <summary>
    /// This is nullable, unlike ContractDateUtc, so a contract can lack a creation time but not a
    /// contract date.
    /// </summary>
    public DateTime? CreatedOnUtc { get; set; }
}
