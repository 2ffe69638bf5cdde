using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an additional work detail search model
    /// </summary>
    public record ElevAdditionalWorkDetailSearchModel : BaseSearchModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the additional work identifier
        /// </summary>
        public int ElevAdditionalWorkId { get; set; }

        #endregion
    }
}
