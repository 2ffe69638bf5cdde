/*
 * Carries one page of GalmeRenContractValueModel items, inheriting its paging data from
 * BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractValueListModel : BasePagedListModel<GalmeRenContractValueModel> { }
}
