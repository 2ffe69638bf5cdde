using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Представляет модель списка объект ElevStageType
/// </summary>
public record ElevStageTypeListModel : BasePagedListModel<ElevStageTypeModel>
{
}
