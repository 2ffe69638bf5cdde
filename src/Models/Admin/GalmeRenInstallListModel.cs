using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents GalmeRen Install list model
/// </summary>
public record GalmeRenInstallListModel : BasePagedListModel<GalmeRenInstallModel>
{
}
