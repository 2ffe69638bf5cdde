using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to add products to a parent entity
    /// </summary>
    public record AddProductModel : BaseNopModel
    {
        #region Ctor

        public AddProductModel()
        {
            // Starts empty so an empty selection can be iterated without a null check.
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Left at 0 when not posted.
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the products to add
        /// </summary>
        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
