using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents AdditionalWork list model
/// </summary>
public record ElevAdditionalWorkListModel : BasePagedListModel<ElevAdditionalWorkModel>
{
}
