/*
 * Localizable entity galmeren_contract_value storing a text body, nullable DefaultRecord flag,
 * nullable amounts before tax, tax and total, a WrittenPrice string and optional CorporateId;
 * nothing here computes one amount from another.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class galmeren_contract_value : BaseEntity, ILocalizedEntity
    {
        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? Body { get; set; }

        public bool? DefaultRecord { get; set; }

        public decimal? SumWithoutTax { get; set; }

        public decimal? Tax { get; set; }

        public decimal? TotalWithTax { get; set; }

        public string? WrittenPrice { get; set; }

        public int? CorporateId { get; set; }

    }
}
