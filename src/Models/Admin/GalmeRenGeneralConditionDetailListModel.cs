/*
 * Closes the generic BasePagedListModel over GalmeRenGeneralConditionDetailModel, giving paged
 * grid results a concrete type.
 */
using Nop.Web.Framework.Models;


namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenGeneralConditionDetailListModel : BasePagedListModel<GalmeRenGeneralConditionDetailModel>
    {
    }
}
