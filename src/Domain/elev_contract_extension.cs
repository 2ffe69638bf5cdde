/*
 * Extension to an existing contract, tied to it through ContractId, with its own greeting, opening
 * and footer texts. Its priced items are elev_contractextension_value records that carry this
 * record's id.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_contract_extension : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public DateTime? ExtensionDateUtc { get; set; }
    public string Title { get; set; }
    public bool Deleted { get; set; }
    public bool SubjectToAcl { get; set; }
    public int ContractId { get; set; }
    public string Greeting { get; set; }
    public string Opening { get; set; }
    public string Footer { get; set; }
}
