/*
 * Carries only the search and paging parameters inherited from BaseSearchModel and adds no fields
 * of its own.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenOpeningSearchModel : BaseSearchModel
    {
    }
}
