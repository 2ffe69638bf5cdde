// Stand-in for the Nop platform's CacheKey (Nop.Core).
namespace Nop.Core.Caching;

public partial class CacheKey
{
    /// <summary>Cache time in minutes used when none is given.</summary>
    public const int DefaultCacheTime = 60;

    public CacheKey(string key, params string[] prefixes)
    {
        Key = key;
        Prefixes.AddRange((prefixes ?? Array.Empty<string>()).Where(p => !string.IsNullOrEmpty(p)));
    }

    /// <summary>The key, possibly with {0}-style places for parameters.</summary>
    public string Key { get; protected set; }

    /// <summary>Prefixes by which the cached value can be removed.</summary>
    public List<string> Prefixes { get; protected set; } = new();

    /// <summary>Minutes to keep the value; 0 or less keeps nothing.</summary>
    public int CacheTime { get; set; } = DefaultCacheTime;

    /// <summary>A copy with the key and prefixes formatted with the parameters.</summary>
    public virtual CacheKey Create(Func<object, object> createCacheKeyParameters, params object[] keyObjects)
    {
        var args = (keyObjects ?? Array.Empty<object>()).Select(createCacheKeyParameters).ToArray();
        var key = new CacheKey(args.Length > 0 ? string.Format(Key, args) : Key,
            Prefixes.Select(p => args.Length > 0 ? string.Format(p, args) : p).ToArray())
        {
            CacheTime = CacheTime
        };
        return key;
    }

    public override string ToString() => Key;
}
