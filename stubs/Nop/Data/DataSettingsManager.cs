// Stand-in for the Nop platform's DataSettingsManager; here the host says whether the database is installed (Nop.Data).
namespace Nop.Data;

public static partial class DataSettingsManager
{
    private static volatile bool _databaseInstalled;

    /// <summary>Whether the database is installed (as set by the host).</summary>
    public static bool IsDatabaseInstalled() => _databaseInstalled;

    /// <summary>Set by the host once the schema and the platform's own data are in place.</summary>
    public static void SetDatabaseInstalled(bool installed) => _databaseInstalled = installed;
}
