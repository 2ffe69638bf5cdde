/*
 * Extends BaseSearchModel with a single ElevStageId for stage detail searches.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevStageDetailSearchModel : BaseSearchModel
    {
        public int ElevStageId { get; set; } 
    }
}
