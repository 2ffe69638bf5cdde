/*
 * Price summary for a maintenance contract, with totals before and with tax, the tax and a
 * WrittenPrice text. Its installments reference it by id.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_maintenance_contract_value : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public decimal? SumWithoutTax { get; set; }
    public decimal? Tax { get; set; }
    public decimal? TotalWithTax { get; set; }
    public string WrittenPrice { get; set; }
}
