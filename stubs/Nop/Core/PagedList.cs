// Stand-in for the Nop platform's PagedList<T> (Nop.Core).
namespace Nop.Core;

[Serializable]
public class PagedList<T> : List<T>, IPagedList<T>
{
    /// <param name="source">the items of this page only</param>
    /// <param name="totalCount">the count of all items; when null, source is taken as the whole list and cut to the page</param>
    public PagedList(IList<T> source, int pageIndex, int pageSize, int? totalCount = null)
    {
        pageSize = Math.Max(pageSize, 1);
        pageIndex = Math.Max(pageIndex, 0);
        source ??= new List<T>();

        PageSize = pageSize;
        PageIndex = pageIndex;
        TotalCount = totalCount ?? source.Count;
        TotalPages = (int)Math.Ceiling(TotalCount / (double)pageSize);

        if (totalCount.HasValue)
            AddRange(source);
        else
            AddRange(source.Skip(pageIndex * pageSize).Take(pageSize));
    }

    public int PageIndex { get; }
    public int PageSize { get; }
    public int TotalCount { get; }
    public int TotalPages { get; }
    public bool HasPreviousPage => PageIndex > 0;
    public bool HasNextPage => PageIndex + 1 < TotalPages;
}
