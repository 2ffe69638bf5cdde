// Stand-in for the Nop platform's async IEnumerable helpers (Nop.Data).
namespace System.Linq;

public static partial class AsyncIEnumerableExtensions
{
    /// <summary>Lazily maps each item with an async function, one at a time, in order.</summary>
    public static IAsyncEnumerable<TResult> SelectAwait<TSource, TResult>(this IEnumerable<TSource> source,
        Func<TSource, ValueTask<TResult>> predicate)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(predicate);
        return Iterate(source, predicate);

        static async IAsyncEnumerable<TResult> Iterate(IEnumerable<TSource> items, Func<TSource, ValueTask<TResult>> selector)
        {
            foreach (var item in items)
                yield return await selector(item);
        }
    }
}
