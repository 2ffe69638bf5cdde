// Stand-in for the Nop platform's StoreInformationSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain;

public partial class StoreInformationSettings : ISettings
{
}
