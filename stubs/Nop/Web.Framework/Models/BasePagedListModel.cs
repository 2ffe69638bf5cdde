// Stand-in for the Nop platform's BasePagedListModel<T>, a grid's answer: one page of rows and the counts (Nop.Web.Framework).
using System.Text.Json.Serialization;

namespace Nop.Web.Framework.Models;

/// <summary>Serialized DataTables-style: data, draw, recordsFiltered, recordsTotal.</summary>
public abstract partial record BasePagedListModel<T> : BaseNopModel, IPagedModel<T> where T : BaseNopModel
{
    [JsonPropertyName("data")]
    public IEnumerable<T> Data { get; set; }

    [JsonPropertyName("draw")]
    public string Draw { get; set; }

    [JsonPropertyName("recordsFiltered")]
    public int RecordsFiltered { get; set; }

    [JsonPropertyName("recordsTotal")]
    public int RecordsTotal { get; set; }
}
