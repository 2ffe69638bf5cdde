using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an additional work detail list model
/// </summary>
public record ElevAdditionalWorkDetailListModel : BasePagedListModel<ElevAdditionalWorkDetailModel>
{
}
