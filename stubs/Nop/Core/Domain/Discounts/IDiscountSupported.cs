// Stand-in for the Nop platform's IDiscountSupported<T>, entities that discounts apply to (Nop.Core).
namespace Nop.Core.Domain.Discounts;

public partial interface IDiscountSupported<T> where T : DiscountMapping
{
    bool HasDiscountsApplied { get; set; }
}
