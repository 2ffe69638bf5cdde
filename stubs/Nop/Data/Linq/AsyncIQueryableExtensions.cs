// Stand-in for the Nop platform's async IQueryable helpers: linq2db queries run async, in-memory ones directly (Nop.Data).
using System.Linq.Expressions;
using Nop.Core;

namespace System.Linq;

public static partial class AsyncIQueryableExtensions
{
    /// <summary>Whether the query is linq2db's (runs against the database).</summary>
    private static bool IsLinqToDbQuery<TSource>(IQueryable<TSource> source) =>
        source.Provider.GetType().Namespace?.StartsWith("LinqToDB", StringComparison.Ordinal) == true;

    public static Task<List<TSource>> ToListAsync<TSource>(this IQueryable<TSource> source)
    {
        ArgumentNullException.ThrowIfNull(source);
        return IsLinqToDbQuery(source)
            ? LinqToDB.Async.AsyncExtensions.ToListAsync(source)
            : Task.FromResult(source.ToList());
    }

    public static Task<TSource> FirstOrDefaultAsync<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, bool>> predicate = null)
    {
        ArgumentNullException.ThrowIfNull(source);
        if (IsLinqToDbQuery(source))
            return predicate == null
                ? LinqToDB.Async.AsyncExtensions.FirstOrDefaultAsync(source)
                : LinqToDB.Async.AsyncExtensions.FirstOrDefaultAsync(source, predicate);

        return Task.FromResult(predicate == null ? source.FirstOrDefault() : source.FirstOrDefault(predicate));
    }

    /// <summary>One page of the query with the count of all its rows.</summary>
    public static async Task<IPagedList<T>> ToPagedListAsync<T>(this IQueryable<T> source, int pageIndex, int pageSize, bool getOnlyTotalCount = false)
    {
        // A null source throws here, while the platform's ToPagedListAsync returns an empty page
        // for it.
        ArgumentNullException.ThrowIfNull(source);
        pageIndex = Math.Max(pageIndex, 0);
        pageSize = Math.Max(pageSize, 1);

        var linqToDb = IsLinqToDbQuery(source);
        var count = linqToDb ? await LinqToDB.Async.AsyncExtensions.CountAsync(source) : source.Count();

        if (getOnlyTotalCount)
            return new PagedList<T>(new List<T>(), pageIndex, pageSize, count);

        var skip = (long)pageIndex * pageSize;
        var items = new List<T>();
        if (skip < count)
        {
            var page = source.Skip((int)skip);
            if (pageSize < count - skip)
                page = page.Take(pageSize);
            items = linqToDb ? await LinqToDB.Async.AsyncExtensions.ToListAsync(page) : page.ToList();
        }

        return new PagedList<T>(items, pageIndex, pageSize, count);
    }
}
