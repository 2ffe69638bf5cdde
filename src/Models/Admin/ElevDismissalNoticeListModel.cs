using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a dismissal notice list model
/// </summary>
public record ElevDismissalNoticeListModel : BasePagedListModel<ElevDismissalNoticeModel>
{
}
