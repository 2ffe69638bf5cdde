// Stand-in for the Nop platform's DiscountProductMapping (Nop.Core).
namespace Nop.Core.Domain.Discounts;

public partial class DiscountProductMapping : DiscountMapping
{
}
