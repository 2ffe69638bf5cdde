// Stand-in for the Nop platform's NameCompatibilityManager; tables are named after their entity type (Nop.Data).
namespace Nop.Data.Mapping;

public static partial class NameCompatibilityManager
{
    public static string GetTableName(Type type) => type.Name;

    public static string GetColumnName(Type type, string propertyName) => propertyName;
}
