using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an elevator stop reason search model
    /// </summary>
    public partial record ElevStopResonSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// Adds no filters of its own; paging comes from BaseSearchModel.
        /// </summary>
        public ElevStopResonSearchModel()
        {

        }

        #endregion

       
    }
}
