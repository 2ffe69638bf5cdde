/*
 * Admin model for one line of a material request. It holds the product, quantity, unit price and
 * total, a store flag, a display position, and the parent request's id.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevMaterialRequestDetailModel : BaseNopEntityModel
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ProductId")]
        public int ProductId { get; set; }
        /// <summary>
        /// Unlike the other fields, this has no NopResourceDisplayName attribute, so it gets no
        /// localized label.
        /// </summary>
        public string ProductName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.Quantity")]
        public decimal? Quantity { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.UnitPrice")]
        public decimal? UnitPrice { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.Total")]
        public decimal? Total { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.FromStore")]
        public bool FromStore { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.DisplayOrder")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// This links the line to its parent request. The detail search model filters on a field of
        /// the same name.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ElevMaterialRequestId")]
        public int ElevMaterialRequestId { get; set; }

        #endregion
    }
}
