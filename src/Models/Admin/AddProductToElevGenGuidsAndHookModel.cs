using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to add products to the guides and hook
    /// </summary>
    public record AddProductToElevGenGuidsAndHookModel : BaseNopModel
    {
        #region Ctor

        public AddProductToElevGenGuidsAndHookModel()
        {
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the guides and hook identifier
        /// </summary>
        public int ElevGenGuidsAndHookId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the products to add
        /// </summary>
        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
