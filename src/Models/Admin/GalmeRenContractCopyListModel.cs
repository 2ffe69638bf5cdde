/*
 * Paged grid result of GalmeRenContractCopyModel rows; all members inherited from
 * BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractCopyListModel : BasePagedListModel<GalmeRenContractCopyModel>
    {
    }
}
