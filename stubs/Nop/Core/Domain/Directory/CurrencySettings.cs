// Stand-in for the Nop platform's CurrencySettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Directory;

public partial class CurrencySettings : ISettings
{
}
