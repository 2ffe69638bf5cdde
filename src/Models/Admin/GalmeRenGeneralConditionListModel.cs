using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Exists to bind the generic paged list to GalmeRenGeneralConditionModel, giving the general
    /// conditions grid a concrete type.
    /// </summary>
    public record GalmeRenGeneralConditionListModel : BasePagedListModel<GalmeRenGeneralConditionModel>
    {
    }
}
