/*
 * Describes one product row linked to an emergency-security record, giving the product's id, name
 * and SKU for an admin product list.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenEmergencySecurityProductModel : BaseNopEntityModel
    {
        #region Properties

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
        public int ProductId { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
        public string ProductName { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductSku")]
        public string ProductSku { get; set; }

        /// <summary>
        /// Id of the emergency-security record this row is linked to; unlike the product fields it
        /// has no display label.
        /// </summary>
        public int ElevGenEmergencySecurityId { get; set; }
        #endregion
    }
}
