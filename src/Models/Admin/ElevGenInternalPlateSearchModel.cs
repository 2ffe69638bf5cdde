/*
 * Carries the admin grid's search filter: one title text on top of the paging settings inherited
 * from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevGenInternalPlate search model
    /// </summary>
    public record ElevGenInternalPlateSearchModel : BaseSearchModel
    {
        #region Properties

        /// <summary>
        /// The label shown for this field is read from this locale resource key, not taken from the
        /// property name.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
        public string SearchTitle { get; set; }

        #endregion
    }
}
