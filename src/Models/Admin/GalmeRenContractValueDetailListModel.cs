/*
 * Paged grid result of GalmeRenContractValueDetailModel rows, adding nothing beyond
 * BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractValueDetailListModel : BasePagedListModel<GalmeRenContractValueDetailModel>
    {
    }
}
