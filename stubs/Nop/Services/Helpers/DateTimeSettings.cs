// Stand-in for the Nop platform's DateTimeSettings (Nop.Services).
using Nop.Core.Configuration;

namespace Nop.Services.Helpers;

public partial class DateTimeSettings : ISettings
{
    /// <summary>Time zone id of the store; empty means the server's local zone.</summary>
    public string DefaultStoreTimeZoneId { get; set; }

    public bool AllowCustomersToSetTimeZone { get; set; }
}
