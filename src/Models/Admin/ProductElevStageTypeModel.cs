/*
 * Holds one link between an elev stage type and a product for the admin views. The two ids tie the
 * row to both sides, and the other fields appear under localized labels.
 */
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a product elev_stage_type model
    /// </summary>
    public record ProductElevStageTypeModel : BaseNopEntityModel
    {
        /// <summary>
        /// Carries no display attribute; with ProductId it identifies the pair this row stands for.
        /// </summary>
        public int ElevStageTypeId { get; set; }

        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.Product")]
        public string ProductName { get; set; }

        /// <summary>
        /// FromWarehouse and FromOutside are separate flags, so nothing here stops both from being
        /// true or both from being false.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.FromWarehouse")]
        public bool FromWarehouse { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.FromOutside")]
        public bool FromOutside { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }
    }
}
