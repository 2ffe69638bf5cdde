// Stand-in for the Nop platform's date and time helper interface (Nop.Services).
namespace Nop.Services.Helpers;

public partial interface IDateTimeHelper
{
    Task<TimeZoneInfo> GetCurrentTimeZoneAsync();

    DateTime ConvertToUtcTime(DateTime dt);

    DateTime ConvertToUtcTime(DateTime dt, DateTimeKind sourceDateTimeKind);

    DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone);

    Task<DateTime> ConvertToUserTimeAsync(DateTime dt, DateTimeKind sourceDateTimeKind);
}
