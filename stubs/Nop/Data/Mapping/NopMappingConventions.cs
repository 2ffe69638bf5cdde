// Stand-in for the Nop platform's entity-to-table mapping rules: which entity properties are columns (Nop.Data).
using System.Collections.Concurrent;
using System.Reflection;
using Nop.Core;

namespace Nop.Data.Mapping;

public static partial class NopMappingConventions
{
    private static readonly ConcurrentDictionary<Type, PropertyInfo[]> _columns = new();

    /// <summary>
    /// The entity's column properties: public read/write properties of simple types (text, numbers, bool, dates,
    /// Guid, enums, byte arrays and their nullables), Id first. An enum property X is left out when an int
    /// property XId holds it (as CustomerPassword.PasswordFormat / PasswordFormatId).
    /// </summary>
    public static IReadOnlyList<PropertyInfo> GetColumnProperties(Type entityType)
    {
        return _columns.GetOrAdd(entityType, type =>
        {
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                    && p.GetMethod!.IsPublic && p.SetMethod!.IsPublic && IsSimpleType(p.PropertyType))
                .GroupBy(p => p.Name).Select(g => g.First())
                .ToList();

            properties.RemoveAll(p => UnderlyingType(p.PropertyType).IsEnum
                && properties.Any(o => o.Name == p.Name + "Id" && UnderlyingType(o.PropertyType) == typeof(int)));

            return properties.OrderBy(p => p.Name == nameof(BaseEntity.Id) ? 0 : 1)
                .ThenBy(p => p.MetadataToken).ToArray();
        });
    }

    /// <summary>Whether the property is the identity key.</summary>
    public static bool IsIdentity(PropertyInfo property) => property.Name == nameof(BaseEntity.Id);

    /// <summary>Whether values of the type can be stored in one column.</summary>
    public static bool IsSimpleType(Type type)
    {
        if (type == typeof(byte[]))
            return true;
        type = UnderlyingType(type);
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
            || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
    }

    /// <summary>Whether the column takes NULL: text, byte arrays and Nullable&lt;T&gt;.</summary>
    public static bool IsNullable(Type type) =>
        !type.IsValueType || Nullable.GetUnderlyingType(type) != null;

    public static Type UnderlyingType(Type type) => Nullable.GetUnderlyingType(type) ?? type;
}
