// Stand-in for the Nop platform's ModelExtensions: paging a list and filling a grid's answer (Nop.Web.Framework).
using Nop.Core;

namespace Nop.Web.Framework.Models.Extensions;

public static partial class ModelExtensions
{
    /// <summary>The page of the list the request asks for.</summary>
    public static IPagedList<T> ToPagedList<T>(this IList<T> list, IPagingRequestModel pagingRequestModel)
    {
        ArgumentNullException.ThrowIfNull(list);
        ArgumentNullException.ThrowIfNull(pagingRequestModel);
        return new PagedList<T>(list, pagingRequestModel.Page - 1, pagingRequestModel.PageSize);
    }

    /// <summary>Fills the grid's answer: the rows from dataFillFunction, the request's Draw, and the total count of objectList.</summary>
    public static TListModel PrepareToGrid<TListModel, TModel, TObject>(this TListModel listModel,
        BaseSearchModel searchModel, IPagedList<TObject> objectList, Func<IEnumerable<TModel>> dataFillFunction)
        where TListModel : BasePagedListModel<TModel>
        where TModel : BaseNopModel
    {
        ArgumentNullException.ThrowIfNull(listModel);

        listModel.Data = dataFillFunction?.Invoke()?.ToList() ?? new List<TModel>();
        listModel.Draw = searchModel?.Draw;
        listModel.RecordsTotal = objectList?.TotalCount ?? 0;
        listModel.RecordsFiltered = objectList?.TotalCount ?? 0;
        return listModel;
    }

    /// <summary>As <see cref="PrepareToGrid{TListModel, TModel, TObject}"/>, with rows made asynchronously.</summary>
    public static async Task<TListModel> PrepareToGridAsync<TListModel, TModel, TObject>(this TListModel listModel,
        BaseSearchModel searchModel, IPagedList<TObject> objectList, Func<IAsyncEnumerable<TModel>> dataFillFunction)
        where TListModel : BasePagedListModel<TModel>
        where TModel : BaseNopModel
    {
        ArgumentNullException.ThrowIfNull(listModel);

        var data = new List<TModel>();
        if (dataFillFunction?.Invoke() is { } rows)
        {
            await foreach (var row in rows)
                data.Add(row);
        }

        listModel.Data = data;
        listModel.Draw = searchModel?.Draw;
        listModel.RecordsTotal = objectList?.TotalCount ?? 0;
        listModel.RecordsFiltered = objectList?.TotalCount ?? 0;
        return listModel;
    }
}
