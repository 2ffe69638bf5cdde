using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Представляет модель список список типов ступеней, добавленных к продукту
/// </summary>
public record ElevStageTypeProductListModel : BasePagedListModel<ProductElevStageTypeModel>
{
}
