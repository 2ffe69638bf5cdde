// Stand-in for the Nop platform's INopDataProvider, the database access under the repositories (Nop.Data).
using System.Linq.Expressions;
using Nop.Core;

namespace Nop.Data;

public partial interface INopDataProvider
{
    /// <summary>The entity's table as a linq2db query.</summary>
    IQueryable<TEntity> GetTable<TEntity>() where TEntity : BaseEntity;

    /// <summary>Inserts the entity, sets its new identity Id and returns it.</summary>
    TEntity InsertEntity<TEntity>(TEntity entity) where TEntity : BaseEntity;

    Task<TEntity> InsertEntityAsync<TEntity>(TEntity entity) where TEntity : BaseEntity;

    Task UpdateEntityAsync<TEntity>(TEntity entity) where TEntity : BaseEntity;

    Task UpdateEntitiesAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : BaseEntity;

    Task DeleteEntityAsync<TEntity>(TEntity entity) where TEntity : BaseEntity;

    Task BulkDeleteEntitiesAsync<TEntity>(IList<TEntity> entities) where TEntity : BaseEntity;

    Task<int> BulkDeleteEntitiesAsync<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : BaseEntity;
}
