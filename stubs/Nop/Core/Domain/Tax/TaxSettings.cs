// Stand-in for the Nop platform's TaxSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Tax;

public partial class TaxSettings : ISettings
{
}
