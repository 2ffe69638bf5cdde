// Stand-in for the Nop platform's PaymentSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Payments;

public partial class PaymentSettings : ISettings
{
}
