// Stand-in for the Nop platform's in-memory static cache manager (Nop.Core).
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;

namespace Nop.Core.Caching;

public partial class MemoryCacheManager : IStaticCacheManager
{
    private sealed record Entry(object Value, DateTime ExpiresUtc, string[] Prefixes);

    private readonly ConcurrentDictionary<string, Entry> _entries = new(StringComparer.Ordinal);

    public async Task<T> GetAsync<T>(CacheKey key, Func<Task<T>> acquire)
    {
        if (key == null || key.CacheTime <= 0)
            return await acquire();

        // An expired entry is only ignored when read and stays in the dictionary until it is
        // replaced or removed, whereas the platform's manager leaves expiry to ASP.NET Core's
        // memory cache, which evicts the entry.
        if (_entries.TryGetValue(key.Key, out var entry) && entry.ExpiresUtc > DateTime.UtcNow && entry.Value is T cached)
            return cached;

        var value = await acquire();
        if (value != null)
            _entries[key.Key] = new Entry(value, DateTime.UtcNow.AddMinutes(key.CacheTime), key.Prefixes.ToArray());
        return value;
    }

    public CacheKey PrepareKeyForDefaultCache(CacheKey cacheKey, params object[] cacheKeyParameters)
    {
        return cacheKey.Create(CreateCacheKeyParameter, cacheKeyParameters);
    }

    public Task RemoveAsync(CacheKey cacheKey, params object[] cacheKeyParameters)
    {
        var key = cacheKey.Create(CreateCacheKeyParameter, cacheKeyParameters).Key;
        _entries.TryRemove(key, out _);
        return Task.CompletedTask;
    }

    public Task RemoveByPrefixAsync(string prefix, params object[] prefixParameters)
    {
        if (prefixParameters?.Length > 0)
            prefix = string.Format(prefix, prefixParameters.Select(CreateCacheKeyParameter).ToArray());

        foreach (var pair in _entries)
        {
            if (pair.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ||
                pair.Value.Prefixes.Any(p => p.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                _entries.TryRemove(pair.Key, out _);
        }
        return Task.CompletedTask;
    }

    public Task ClearAsync()
    {
        _entries.Clear();
        return Task.CompletedTask;
    }

    /// <summary>Turns a key parameter into text: entities by Id, lists joined, dates and numbers invariant.</summary>
    protected static object CreateCacheKeyParameter(object parameter)
    {
        return parameter switch
        {
            null => "null",
            BaseEntity entity => entity.Id,
            string s => s,
            IEnumerable<BaseEntity> entities => string.Join(",", entities.Select(e => e.Id)),
            IEnumerable items => string.Join(",", items.Cast<object>().Select(CreateCacheKeyParameter)),
            decimal d => d.ToString(CultureInfo.InvariantCulture),
            DateTime dt => dt.ToString("o", CultureInfo.InvariantCulture),
            _ => parameter
        };
    }
}
