// Stand-in for the Nop platform's NopMigrationAttribute: a FluentMigrator migration whose version is its date (Nop.Data).
using System.Globalization;
using FluentMigrator;

namespace Nop.Data.Migrations;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public partial class NopMigrationAttribute : MigrationAttribute
{
    private static readonly string[] _formats =
    {
        "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss:fffffff", "yyyy/MM/dd HH:mm:ss:fffffff",
        "yyyy-MM-dd HH:mm", "yyyy/MM/dd HH:mm", "yyyy-MM-dd", "yyyy/MM/dd"
    };

    public NopMigrationAttribute(string dateTime, string description, MigrationProcessType targetMigrationProcess = MigrationProcessType.NoMatter)
        : base(GetVersion(dateTime), description)
    {
        TargetMigrationProcess = targetMigrationProcess;
    }

    public NopMigrationAttribute(string dateTime, string nopVersion, UpdateMigrationType migrationType,
        MigrationProcessType targetMigrationProcess = MigrationProcessType.NoMatter)
        : base(GetVersion(dateTime), $"{nopVersion} {migrationType}")
    {
        TargetMigrationProcess = targetMigrationProcess;
        UpdateMigrationType = migrationType;
    }

    public MigrationProcessType TargetMigrationProcess { get; }

    public UpdateMigrationType? UpdateMigrationType { get; }

    /// <summary>The date as a yyyyMMddHHmmss number, so versions sort by date.</summary>
    public static long GetVersion(string dateTime)
    {
        // The platform uses the parsed date's Ticks as the version. This stub keeps only whole
        // seconds, so two dates that differ only in the fffffff part give the same version.
        var date = DateTime.ParseExact(dateTime.Trim(), _formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        return long.Parse(date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
    }
}
