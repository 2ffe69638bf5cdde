/*
 * Search criteria with no filters of its own; paging fields come from BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractCopySearchModel : BaseSearchModel
    {
    }
}
