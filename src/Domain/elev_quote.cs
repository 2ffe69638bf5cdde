/*
 * Quote header holding store, employee, customer and corporation, start and end dates, title and
 * header texts, and customer and owner approvals. It also holds six GalmeRen ids for the supply,
 * install, contract value, warranty, maintenance and preparation work sections.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_quote : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    /// <summary>
    /// This QuoteId is a string and is separate from the int Id inherited from BaseEntity, while
    /// elev_contract and elev_gen_elevator store their QuoteId as an int.
    /// </summary>
    public string QuoteId { get; set; }
    public int StoreId { get; set; }
    public int EmployeeId { get; set; }
    public bool ApprovedByCustomer { get; set; }
    public bool ApprovedByOwner { get; set; }
    public DateTime? QouteStartDateUtc { get; set; }

    public DateTime? QouteEndDateUtc { get; set; }

    public string Title { get; set; }
    public string HeaderTitle { get; set; }
    public string Header { get; set; }
    public bool Deleted { get; set; }
    public bool SubjectToAcl { get; set; }
    public int CustomerId { get; set; }

    public int CorporationId { get; set; }

    public int GalmeRenSupplyId { get; set; }

    public int GalmeRenInstallId { get; set; }

    public int GalmeRenContractValueId { get; set; }

    public int GalmeRenWarrentyId { get; set; }

    public int GalmeRenMaintenanceId { get; set; }

    public int GalmeRenPreparationWorkId { get; set; }

    public DateTime? CreatedOnUtc { get; set; }
}
