// Stand-in for the Nop platform's BaseSearchModel, the paging part of a grid's search model (Nop.Web.Framework).
namespace Nop.Web.Framework.Models;

/// <summary>
/// A grid posts its paging DataTables-style: Draw, Start (index of the first row) and Length
/// (rows per page). Page and PageSize are read from them.
/// </summary>
public abstract partial record BaseSearchModel : BaseNopModel, IPagingRequestModel
{
    protected BaseSearchModel()
    {
        Length = 10;
    }

    public int Page => Start / PageSize + 1;

    public int PageSize => Length > 0 ? Length : 10;

    /// <summary>The page sizes a grid offers, comma separated.</summary>
    public string AvailablePageSizes { get; set; }

    /// <summary>The grid's request counter, echoed in the answer.</summary>
    public string Draw { get; set; }

    public int Start { get; set; }

    public int Length { get; set; }

    /// <summary>Page size of a grid on a page: 15 rows.</summary>
    public void SetGridPageSize()
    {
        SetGridPageSize(15, "7, 15, 20, 50, 100");
    }

    /// <summary>Page size of a grid in a popup: 10 rows.</summary>
    public void SetPopupGridPageSize()
    {
        SetGridPageSize(10, "10, 20, 50, 100");
    }

    public void SetGridPageSize(int pageSize, string availablePageSizes = null)
    {
        Start = 0;
        Length = pageSize;
        AvailablePageSizes = availablePageSizes;
    }
}
