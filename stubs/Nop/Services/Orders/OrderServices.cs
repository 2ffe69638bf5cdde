// Stand-in for the Nop platform's order, gift card and reward point service interfaces, with empty implementations for the host to register; nothing of them is called here (Nop.Services).
namespace Nop.Services.Orders;

public partial interface IOrderService
{
}

public partial interface IGiftCardService
{
}

public partial interface IRewardPointService
{
}

public partial class OrderService : IOrderService
{
}

public partial class GiftCardService : IGiftCardService
{
}

public partial class RewardPointService : IRewardPointService
{
}
