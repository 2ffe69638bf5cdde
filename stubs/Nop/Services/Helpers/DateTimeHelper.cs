// Stand-in for the Nop platform's date and time helper: UTC conversions with the server's local time zone (Nop.Services).
namespace Nop.Services.Helpers;

/// <summary>
/// Every customer's time zone is the server's local one here, so "user time" is local time.
/// </summary>
public partial class DateTimeHelper : IDateTimeHelper
{
    public virtual Task<TimeZoneInfo> GetCurrentTimeZoneAsync() => Task.FromResult(TimeZoneInfo.Local);

    public virtual DateTime ConvertToUtcTime(DateTime dt) => ConvertToUtcTime(dt, dt.Kind);

    public virtual DateTime ConvertToUtcTime(DateTime dt, DateTimeKind sourceDateTimeKind)
    {
        return sourceDateTimeKind == DateTimeKind.Utc
            ? DateTime.SpecifyKind(dt, DateTimeKind.Utc)
            : ConvertToUtcTime(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), TimeZoneInfo.Local);
    }

    public virtual DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone)
    {
        ArgumentNullException.ThrowIfNull(sourceTimeZone);
        if (dt.Kind == DateTimeKind.Utc)
            return dt;

        dt = DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
        // A wall-clock time skipped by a daylight-saving change has no UTC equivalent; take the hour after it.
        if (sourceTimeZone.IsInvalidTime(dt))
            dt = dt.AddHours(1);
        return TimeZoneInfo.ConvertTimeToUtc(dt, sourceTimeZone);
    }

    public virtual Task<DateTime> ConvertToUserTimeAsync(DateTime dt, DateTimeKind sourceDateTimeKind)
    {
        if (sourceDateTimeKind != DateTimeKind.Utc)
            return Task.FromResult(DateTime.SpecifyKind(dt, DateTimeKind.Local));

        return Task.FromResult(TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dt, DateTimeKind.Utc), TimeZoneInfo.Local));
    }
}
