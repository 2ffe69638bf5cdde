using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a dismissal notice detail list model
/// </summary>
public record ElevDismissalNoticeDetailListModel : BasePagedListModel<ElevDismissalNoticeDetailModel>
{
}
