// Stand-in for the Nop platform's EmailAccountSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Messages;

public partial class EmailAccountSettings : ISettings
{
    public int DefaultEmailAccountId { get; set; }
}
