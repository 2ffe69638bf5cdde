/*
 * Represents one row of the product list linked to a guids-and-hook entity, pairing the product's
 * Id, name and SKU with the owning entity's Id.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenGuidsAndHookProductModel : BaseNopEntityModel
    {
        #region Properties

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
        public string ProductName { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductSku")]
        public string ProductSku { get; set; }

        /// <summary>
        /// Links the row back to its parent entity; unlike the fields above it has no display
        /// label.
        /// </summary>
        public int ElevGenGuidsAndHookId { get; set; }

        #endregion
    }
}
