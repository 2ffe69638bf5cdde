// Stand-in for the Nop platform's NopEntityCacheDefaults<TEntity>, per-entity cache prefixes (Nop.Core).
namespace Nop.Core.Caching;

public static partial class NopEntityCacheDefaults<TEntity> where TEntity : BaseEntity
{
    public static string EntityTypeName => typeof(TEntity).Name.ToLowerInvariant();

    /// <summary>The prefix under which every cached value of this entity type is kept.</summary>
    public static string Prefix => $"Nop.{EntityTypeName}.";

    /// <summary>{0}: entity id.</summary>
    public static CacheKey ByIdCacheKey => new($"Nop.{EntityTypeName}.byid.{{0}}", Prefix);

    /// <summary>{0}: entity ids.</summary>
    public static CacheKey ByIdsCacheKey => new($"Nop.{EntityTypeName}.byids.{{0}}", Prefix);

    public static CacheKey AllCacheKey => new($"Nop.{EntityTypeName}.all.", Prefix);
}
