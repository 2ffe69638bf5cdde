/*
 * Holds one bank account for a corporation, linked through CorporateId: a display name, a
 * description, and the account name, account number and IBAN.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_bank : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }

    public string FullDescription { get; set; }

    public string AccountName { get; set; }

    public string AccountNumber { get; set; }

    public string Iban { get; set; }

    public int CorporateId { get; set; }
}
