using System.Collections.Generic;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to add products to the emergency and security
    /// </summary>
    public record AddProductToElevGenEmergencySecurityModel : BaseNopModel
    {
        #region Ctor

        public AddProductToElevGenEmergencySecurityModel()
        {
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the emergency and security identifier
        /// </summary>
        public int ElevGenEmergencySecurityId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the products to add
        /// </summary>
        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
