using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to add products to the changed parts assay
    /// </summary>
    public record AddProductToElevChangedPartsAssayModel : BaseNopModel
    {
        #region Ctor

        public AddProductToElevChangedPartsAssayModel()
        {
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the changed parts assay identifier
        /// </summary>
        public int ElevChangedPartsAssayId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the products to add
        /// </summary>
        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
