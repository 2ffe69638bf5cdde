using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a elevBank list model
/// </summary>
public record ElevBankListModel : BasePagedListModel<ElevBankModel>
{
}
