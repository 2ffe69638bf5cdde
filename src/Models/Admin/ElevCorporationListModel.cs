using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a corporation list model
/// </summary>
public record ElevCorporationListModel : BasePagedListModel<ElevCorporationModel>
{
}
