/*
 * One payment step of a contract extension value, given as a percentage, an amount and a
 * condition, and linked by ElevContractExtensionValueId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_contractextension_value_installments : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public decimal? PaymentPercentage { get; set; }

    public decimal? Payment { get; set; }

    public string PaymentCondition { get; set; }

    public int ElevContractExtensionValueId { get; set; }
}
