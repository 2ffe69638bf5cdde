// Stand-in for the Nop platform's payment interfaces, with empty implementations for the host to register; nothing of them is called here (Nop.Services).
using Nop.Services.Plugins;

namespace Nop.Services.Payments;

public partial interface IPaymentMethod : IPlugin
{
}

public partial interface IPaymentPluginManager : IPluginManager<IPaymentMethod>
{
}

public partial interface IPaymentService
{
}

public partial class PaymentPluginManager : IPaymentPluginManager
{
}

public partial class PaymentService : IPaymentService
{
}
