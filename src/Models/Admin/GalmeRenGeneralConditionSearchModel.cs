/*
 * Search model for admin general-condition lists, adding nothing beyond BaseSearchModel's paging
 * state.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenGeneralConditionSearchModel : BaseSearchModel
    {
    }
}
