// Stand-in for the Nop platform's LocalizationSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Localization;

public partial class LocalizationSettings : ISettings
{
    public int DefaultAdminLanguageId { get; set; }
}
