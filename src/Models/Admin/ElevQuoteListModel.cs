using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a quote list model
/// </summary>
public record ElevQuoteListModel : BasePagedListModel<ElevQuoteModel>
{
}
