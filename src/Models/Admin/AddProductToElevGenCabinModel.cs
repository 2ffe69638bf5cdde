using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to add products to the cabin
    /// </summary>
    public record AddProductToElevGenCabinModel : BaseNopModel
    {
        #region Ctor

        public AddProductToElevGenCabinModel()
        {
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the cabin identifier
        /// </summary>
        public int ElevGenCabinId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the products to add
        /// </summary>
        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
