using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an elev stop to product model to search
    /// </summary>
    public partial record ElevStopTypeProductSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Limits the search to links belonging to this stop type. Paging comes from
        /// BaseSearchModel.
        /// </summary>
        public int ElevStopTypeId { get; set; }
    }
}
