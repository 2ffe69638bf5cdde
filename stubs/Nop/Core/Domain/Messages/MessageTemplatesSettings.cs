// Stand-in for the Nop platform's MessageTemplatesSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Messages;

public partial class MessageTemplatesSettings : ISettings
{
}
