using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to add products to the status report
    /// </summary>
    public record AddProductToElevStatusReportModel : BaseNopModel
    {
        #region Ctor

        public AddProductToElevStatusReportModel()
        {
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the status report identifier
        /// </summary>
        public int ElevStatusReportId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the products to add
        /// </summary>
        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
