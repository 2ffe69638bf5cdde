using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a GalmeRen Introduction list model
/// </summary>
public record GalmeRenIntroDuctionListModel : BasePagedListModel<GalmeRenIntroDuctionModel>
{
}
