// Stand-in for the Nop platform's MySQL data provider: linq2db over MySqlConnector against MariaDB (Nop.Data).
using System.Collections.Concurrent;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.DataProvider.MySql;
using LinqToDB.Mapping;
using Nop.Core;
using Nop.Data.Mapping;

namespace Nop.Data;

public partial class MySqlNopDataProvider : INopDataProvider, IMappingEntityAccessor
{
    private static readonly Lazy<MappingSchema> _mappingSchema = new(() =>
    {
        var schema = new MappingSchema("Nop");
        schema.AddMetadataReader(new NopMetadataReader());
        return schema;
    });

    private static readonly ConcurrentDictionary<Type, NopEntityDescriptor> _descriptors = new();

    private readonly DataOptions _options;

    public MySqlNopDataProvider(string connectionString)
    {
        ConnectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        _options = new DataOptions()
            .UseMySql(connectionString, MySqlVersion.MariaDB10, MySqlProvider.MySqlConnector)
            .UseMappingSchema(_mappingSchema.Value);
    }

    /// <summary>The MariaDB connection string.</summary>
    public string ConnectionString { get; }

    /// <summary>The mapping of entities to tables shared by every provider.</summary>
    public static MappingSchema MappingSchema => _mappingSchema.Value;

    /// <summary>A new connection; the caller disposes it.</summary>
    public virtual DataConnection CreateDataConnection() => new(_options);

    public virtual IQueryable<TEntity> GetTable<TEntity>() where TEntity : BaseEntity
    {
        // a DataContext opens a connection for each query and gives it back after
        return new DataContext(_options).GetTable<TEntity>();
    }

    public virtual TEntity InsertEntity<TEntity>(TEntity entity) where TEntity : BaseEntity
    {
        using var connection = CreateDataConnection();
        entity.Id = connection.InsertWithInt32Identity(entity);
        return entity;
    }

    public virtual async Task<TEntity> InsertEntityAsync<TEntity>(TEntity entity) where TEntity : BaseEntity
    {
        await using var connection = CreateDataConnection();
        entity.Id = await connection.InsertWithInt32IdentityAsync(entity);
        return entity;
    }

    public virtual async Task UpdateEntityAsync<TEntity>(TEntity entity) where TEntity : BaseEntity
    {
        await using var connection = CreateDataConnection();
        await connection.UpdateAsync(entity);
    }

    public virtual async Task UpdateEntitiesAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : BaseEntity
    {
        await using var connection = CreateDataConnection();
        await using var transaction = await connection.BeginTransactionAsync();
        foreach (var entity in entities)
            await connection.UpdateAsync(entity);
        await transaction.CommitAsync();
    }

    public virtual async Task DeleteEntityAsync<TEntity>(TEntity entity) where TEntity : BaseEntity
    {
        await using var connection = CreateDataConnection();
        await connection.DeleteAsync(entity);
    }

    public virtual async Task BulkDeleteEntitiesAsync<TEntity>(IList<TEntity> entities) where TEntity : BaseEntity
    {
        var ids = entities.Select(e => e.Id).Distinct().ToList();
        if (ids.Count == 0)
            return;
        await using var connection = CreateDataConnection();
        await connection.GetTable<TEntity>().Where(e => ids.Contains(e.Id)).DeleteAsync();
    }

    public virtual async Task<int> BulkDeleteEntitiesAsync<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : BaseEntity
    {
        await using var connection = CreateDataConnection();
        return await connection.GetTable<TEntity>().Where(predicate).DeleteAsync();
    }

    /// <summary>Runs a SQL statement; returns the affected rows.</summary>
    public virtual async Task<int> ExecuteNonQueryAsync(string sql, params DataParameter[] parameters)
    {
        await using var connection = CreateDataConnection();
        return await connection.ExecuteAsync(sql, parameters);
    }

    public virtual NopEntityDescriptor GetEntityDescriptor(Type entityType)
    {
        // The platform builds this description from the entity's table builder and its columns.
        // Here Size is always null, IsUnique and SchemaName are never set, and every decimal gets
        // 18 digits with 4 after the point, whatever the builder declares.
        return _descriptors.GetOrAdd(entityType, type => new NopEntityDescriptor
        {
            EntityName = NameCompatibilityManager.GetTableName(type),
            Fields = NopMappingConventions.GetColumnProperties(type).Select(p =>
            {
                var clrType = NopMappingConventions.UnderlyingType(p.PropertyType);
                var isDecimal = clrType == typeof(decimal);
                return new NopEntityFieldDescriptor
                {
                    Name = NameCompatibilityManager.GetColumnName(type, p.Name),
                    Type = p.PropertyType,
                    IsIdentity = NopMappingConventions.IsIdentity(p),
                    IsPrimaryKey = NopMappingConventions.IsIdentity(p),
                    IsNullable = NopMappingConventions.IsNullable(p.PropertyType),
                    Precision = isDecimal ? 18 : null,
                    Scale = isDecimal ? 4 : null,
                    Size = null
                };
            }).ToList()
        });
    }
}
