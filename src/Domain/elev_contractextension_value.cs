/*
 * One priced item of a contract extension, keyed by ContractExtensionId. It holds the sum before
 * tax, the tax, the total with tax and a WrittenPrice text, and the amounts are nullable and not
 * reconciled here.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_contractextension_value : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public decimal? SumWithoutTax { get; set; }
    public decimal? Tax { get; set; }
    public decimal? TotalWithTax { get; set; }
    public string WrittenPrice { get; set; }
    public int CorporateId { get; set; }
    public int ContractExtensionId { get; set; }
}
