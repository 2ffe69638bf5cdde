// Stand-in for the Nop platform's IStaticCacheManager (Nop.Core).
namespace Nop.Core.Caching;

public interface IStaticCacheManager
{
    /// <summary>The cached value of the key, or what acquire returns (then cached).</summary>
    Task<T> GetAsync<T>(CacheKey key, Func<Task<T>> acquire);

    /// <summary>The key with its {n} places filled with the parameters.</summary>
    CacheKey PrepareKeyForDefaultCache(CacheKey cacheKey, params object[] cacheKeyParameters);

    Task RemoveAsync(CacheKey cacheKey, params object[] cacheKeyParameters);

    Task RemoveByPrefixAsync(string prefix, params object[] prefixParameters);

    Task ClearAsync();
}
