// Stand-in for the Nop platform's DiscountMapping, base of discount-to-entity mappings (Nop.Core).
namespace Nop.Core.Domain.Discounts;

public abstract partial class DiscountMapping : BaseEntity
{
    public virtual int EntityId { get; set; }

    public int DiscountId { get; set; }
}
