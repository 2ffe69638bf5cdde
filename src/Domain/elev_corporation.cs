/*
 * Company profile record holding a name, a description, tax and commercial register numbers,
 * contact fields, SecurityLicense and an AddressId, linked to a customer account via CustomerId.
 * Deleted is a plain flag here, because unlike elev_contract this class does not implement
 * ISoftDeletedEntity.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_corporation : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public string Name { get; set; }

    public string FullDecription { get; set; }

    public int CustomerId { get; set; }

    public bool Deleted { get; set; }

    public bool SubjectToAcl { get; set; }

    public string TaxNumber { get; set; }

    public string CommercialRegister { get; set; }

    public string Email { get; set; }

    public string Mobile { get; set; }

    public string LandLine { get; set; }

    public string MailFunctionMobile { get; set; }

    public string SecurityLicense { get; set; }

    public int AddressId { get; set; }
}
