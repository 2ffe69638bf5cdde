// Stand-in for the Nop platform's FluentMigrator helpers: TableFor<TEntity> and ForeignKey<TPrimary> (Nop.Data).
using System.Collections.Concurrent;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using FluentMigrator.Builders.Create;
using FluentMigrator.Builders.Create.Table;
using Nop.Core;
using Nop.Data.Mapping;
using Nop.Data.Mapping.Builders;

namespace Nop.Data.Extensions;

public static partial class FluentMigratorExtensions
{
    /// <summary>MariaDB's longest identifier.</summary>
    private const int MaxNameLength = 64;

    /// <summary>
    /// Creates the entity's table: an identity Id key, then the columns of the entity's NopEntityBuilder, then one
    /// column for each remaining column property (see NopMappingConventions).
    /// </summary>
    public static void TableFor<TEntity>(this ICreateExpressionRoot expressionRoot) where TEntity : BaseEntity
    {
        var type = typeof(TEntity);
        var builder = (CreateTableExpressionBuilder)expressionRoot.Table(NameCompatibilityManager.GetTableName(type));

        builder.WithColumn(nameof(BaseEntity.Id)).AsInt32().NotNullable().PrimaryKey().Identity();

        FindEntityBuilder(type)?.MapEntity(builder);

        var properties = NopMappingConventions.GetColumnProperties(type);
        foreach (var column in builder.Expression.Columns)
        {
            // a column the builder left without NULL / NOT NULL follows its property's type
            var property = properties.FirstOrDefault(p => string.Equals(p.Name, column.Name, StringComparison.OrdinalIgnoreCase));
            if (column.IsNullable == null && property != null)
                column.IsNullable = NopMappingConventions.IsNullable(property.PropertyType);
        }

        foreach (var property in properties)
        {
            var name = NameCompatibilityManager.GetColumnName(type, property.Name);
            if (builder.Expression.Columns.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                continue;

            var column = AddColumnType(builder.WithColumn(name), property.PropertyType);
            if (NopMappingConventions.IsNullable(property.PropertyType))
                column.Nullable();
            else
                column.NotNullable();
        }
    }

    /// <summary>A foreign key from the current column to TPrimary's table (its Id unless named), deleting by the rule.</summary>
    public static ICreateTableColumnOptionOrForeignKeyCascadeOrWithColumnSyntax ForeignKey<TPrimary>(
        this ICreateTableColumnOptionOrWithColumnSyntax column, string primaryTableName = null, string primaryColumnName = null,
        Rule onDelete = Rule.Cascade) where TPrimary : BaseEntity
    {
        // An empty primaryTableName or primaryColumnName is kept as given here, while the platform
        // replaces an empty name as well as null with the defaults. The platform also indexes the
        // column and leaves the key's name to FluentMigrator, where this stub names the key
        // itself.
        primaryTableName ??= NameCompatibilityManager.GetTableName(typeof(TPrimary));
        primaryColumnName ??= nameof(BaseEntity.Id);

        var table = (column as FluentMigrator.Builders.IColumnExpressionBuilder)?.TableName ?? string.Empty;
        var columnName = (column as FluentMigrator.Builders.IColumnExpressionBuilder)?.Column?.Name ?? string.Empty;
        var foreignKeyName = ShortName($"FK_{table}_{columnName}_{primaryTableName}_{primaryColumnName}");

        return column.ForeignKey(foreignKeyName, primaryTableName, primaryColumnName).OnDelete(onDelete);
    }

    /// <summary>The entity's NopEntityBuilder among the loaded assemblies, or null when it has none.</summary>
    private static IEntityBuilder FindEntityBuilder(Type entityType)
    {
        var builderBase = typeof(NopEntityBuilder<>).MakeGenericType(entityType);
        var builderType = AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic)
            .SelectMany(a => _entityBuilderTypes.GetOrAdd(a, FindEntityBuilderTypes))
            .FirstOrDefault(builderBase.IsAssignableFrom);

        return builderType == null ? null : (IEntityBuilder)Activator.CreateInstance(builderType);
    }

    private static readonly ConcurrentDictionary<Assembly, Type[]> _entityBuilderTypes = new();

    private static Type[] FindEntityBuilderTypes(Assembly assembly)
    {
        Type[] types;
        try
        {
            types = assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            types = e.Types.Where(t => t != null).ToArray();
        }
        catch (Exception)
        {
            return Array.Empty<Type>();
        }

        return types.Where(t => t is { IsClass: true, IsAbstract: false, ContainsGenericParameters: false }
            && typeof(IEntityBuilder).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
    }

    /// <summary>Sets the MariaDB column type for the property's CLR type.</summary>
    private static ICreateTableColumnOptionOrWithColumnSyntax AddColumnType(ICreateTableColumnAsTypeSyntax column, Type propertyType)
    {
        if (propertyType == typeof(byte[]))
            return column.AsBinary(int.MaxValue);

        var type = NopMappingConventions.UnderlyingType(propertyType);
        if (type.IsEnum)
            return column.AsInt32();
        if (type == typeof(string))
            return column.AsCustom("LONGTEXT"); // the table's utf8mb4, where AsString would say utf8 (3-byte)
        if (type == typeof(bool))
            return column.AsBoolean();
        if (type == typeof(byte) || type == typeof(sbyte))
            return column.AsByte();
        if (type == typeof(short) || type == typeof(ushort))
            return column.AsInt16();
        if (type == typeof(int) || type == typeof(uint) || type == typeof(char))
            return column.AsInt32();
        if (type == typeof(long) || type == typeof(ulong))
            return column.AsInt64();
        if (type == typeof(decimal))
            return column.AsDecimal(18, 4);
        if (type == typeof(double))
            return column.AsDouble();
        if (type == typeof(float))
            return column.AsFloat();
        if (type == typeof(DateTime) || type == typeof(DateTimeOffset))
            return column.AsDateTime();
        if (type == typeof(TimeSpan))
            return column.AsTime();
        if (type == typeof(Guid))
            return column.AsGuid();

        return column.AsCustom("LONGTEXT");
    }

    /// <summary>The name, or when longer than MariaDB allows, its start with a hash of the whole.</summary>
    private static string ShortName(string name)
    {
        if (name.Length <= MaxNameLength)
            return name;
        var hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(name)))[..8];
        return name[..(MaxNameLength - 9)] + "_" + hash;
    }
}
