// Stand-in for the Nop platform's EntityRepository<TEntity>: reads and writes through INopDataProvider, with optional caching (Nop.Data).
using System.Linq.Expressions;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Common;

namespace Nop.Data;

public partial class EntityRepository<TEntity> : IRepository<TEntity> where TEntity : BaseEntity
{
    private readonly INopDataProvider _dataProvider;
    private readonly IStaticCacheManager _staticCacheManager;

    public EntityRepository(INopDataProvider dataProvider, IStaticCacheManager staticCacheManager)
    {
        _dataProvider = dataProvider;
        _staticCacheManager = staticCacheManager;
    }

    private static bool IsSoftDeleted => typeof(ISoftDeletedEntity).IsAssignableFrom(typeof(TEntity));

    /// <summary>Leaves out soft-deleted rows unless they are asked for.</summary>
    protected virtual IQueryable<TEntity> AddDeletedFilter(IQueryable<TEntity> query, bool includeDeleted)
    {
        if (includeDeleted || !IsSoftDeleted)
            return query;
        // entity => !entity.Deleted, on the entity's own property so linq2db can translate it
        var parameter = Expression.Parameter(typeof(TEntity), "entity");
        var notDeleted = Expression.Lambda<Func<TEntity, bool>>(
            Expression.Not(Expression.Property(parameter, nameof(ISoftDeletedEntity.Deleted))), parameter);
        return query.Where(notDeleted);
    }

    /// <summary>Runs acquire through the cache when getCacheKey gives a key, else directly.</summary>
    protected virtual async Task<T> GetCachedAsync<T>(Func<IStaticCacheManager, CacheKey> getCacheKey, Func<Task<T>> acquire)
    {
        var cacheKey = getCacheKey?.Invoke(_staticCacheManager);
        if (cacheKey == null)
            return await acquire();
        return await _staticCacheManager.GetAsync(cacheKey, acquire);
    }

    /// <summary>After a write, the cached values of this entity type are dropped.</summary>
    protected virtual Task ClearEntityCacheAsync() =>
        _staticCacheManager.RemoveByPrefixAsync(NopEntityCacheDefaults<TEntity>.Prefix);

    public virtual async Task<TEntity> GetByIdAsync(int? id, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
    {
        if (!id.HasValue || id == 0)
            return null;

        return await GetCachedAsync(getCacheKey, async () =>
            await AddDeletedFilter(Table, includeDeleted).FirstOrDefaultAsync(entity => entity.Id == id.Value));
    }

    public virtual async Task<IList<TEntity>> GetByIdsAsync(IList<int> ids, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
    {
        if (ids == null || ids.Count == 0)
            return new List<TEntity>();

        return await GetCachedAsync(getCacheKey, async () =>
        {
            var wanted = ids.Distinct().ToList();
            var found = await AddDeletedFilter(Table, includeDeleted).Where(entity => wanted.Contains(entity.Id)).ToListAsync();
            var byId = found.ToDictionary(entity => entity.Id);
            // in the order asked for, missing ones left out
            return (IList<TEntity>)ids.Where(byId.ContainsKey).Select(id => byId[id]).ToList();
        });
    }

    public virtual async Task<IList<TEntity>> GetAllAsync(Func<IQueryable<TEntity>, IQueryable<TEntity>> func = null,
        Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
    {
        return await GetCachedAsync(getCacheKey, async () =>
        {
            var query = AddDeletedFilter(Table, includeDeleted);
            query = func != null ? func(query) : query;
            return (IList<TEntity>)await query.ToListAsync();
        });
    }

    public virtual async Task<IPagedList<TEntity>> GetAllPagedAsync(Func<IQueryable<TEntity>, IQueryable<TEntity>> func = null,
        int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false, bool includeDeleted = true)
    {
        var query = AddDeletedFilter(Table, includeDeleted);
        query = func != null ? func(query) : query;
        return await query.ToPagedListAsync(pageIndex, pageSize, getOnlyTotalCount);
    }

    /// <summary>
    /// publishEvent is ignored in this stub; nopCommerce's repository publishes an entity-inserted
    /// event when it is true, and the same holds for the update and delete methods below.
    /// </summary>
    public virtual async Task InsertAsync(TEntity entity, bool publishEvent = true)
    {
        ArgumentNullException.ThrowIfNull(entity);
        await _dataProvider.InsertEntityAsync(entity);
        await ClearEntityCacheAsync();
    }

    /// <summary>
    /// Rows go in one at a time with no transaction, where nopCommerce's repository bulk-inserts
    /// inside a TransactionScope; an exception midway leaves the earlier rows inserted and the
    /// cache not cleared.
    /// </summary>
    public virtual async Task InsertAsync(IList<TEntity> entities, bool publishEvent = true)
    {
        ArgumentNullException.ThrowIfNull(entities);
        foreach (var entity in entities)
            await _dataProvider.InsertEntityAsync(entity);
        await ClearEntityCacheAsync();
    }

    public virtual async Task UpdateAsync(TEntity entity, bool publishEvent = true)
    {
        ArgumentNullException.ThrowIfNull(entity);
        await _dataProvider.UpdateEntityAsync(entity);
        await ClearEntityCacheAsync();
    }

    public virtual async Task UpdateAsync(IList<TEntity> entities, bool publishEvent = true)
    {
        ArgumentNullException.ThrowIfNull(entities);
        if (entities.Count == 0)
            return;
        await _dataProvider.UpdateEntitiesAsync(entities);
        await ClearEntityCacheAsync();
    }

    public virtual async Task DeleteAsync(TEntity entity, bool publishEvent = true)
    {
        ArgumentNullException.ThrowIfNull(entity);
        if (entity is ISoftDeletedEntity softDeleted)
        {
            softDeleted.Deleted = true;
            await _dataProvider.UpdateEntityAsync(entity);
        }
        else
            await _dataProvider.DeleteEntityAsync(entity);
        await ClearEntityCacheAsync();
    }

    public virtual async Task DeleteAsync(IList<TEntity> entities, bool publishEvent = true)
    {
        ArgumentNullException.ThrowIfNull(entities);
        if (entities.Count == 0)
            return;
        if (IsSoftDeleted)
        {
            foreach (var entity in entities)
                ((ISoftDeletedEntity)entity).Deleted = true;
            await _dataProvider.UpdateEntitiesAsync(entities);
        }
        else
            await _dataProvider.BulkDeleteEntitiesAsync(entities);
        await ClearEntityCacheAsync();
    }

    public virtual async Task<int> DeleteAsync(Expression<Func<TEntity, bool>> predicate)
    {
        ArgumentNullException.ThrowIfNull(predicate);
        int count;
        if (IsSoftDeleted)
        {
            var entities = await Table.Where(predicate).ToListAsync();
            foreach (var entity in entities)
                ((ISoftDeletedEntity)entity).Deleted = true;
            await _dataProvider.UpdateEntitiesAsync(entities);
            count = entities.Count;
        }
        else
            count = await _dataProvider.BulkDeleteEntitiesAsync(predicate);
        await ClearEntityCacheAsync();
        return count;
    }

    public virtual IQueryable<TEntity> Table => _dataProvider.GetTable<TEntity>();
}
