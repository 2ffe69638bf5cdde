/*
 * A paged list of GalmeRenPreparationWorkDetailModel items, with all paging fields coming from
 * BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenPreparationWorkDetailListModel : BasePagedListModel<GalmeRenPreparationWorkDetailModel>
    {
    }
}
