/*
 * Admin view model for one link between an elev stop type and a product, carrying both keys, the
 * product's display name, two yes/no source flags and a sort position.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevStopTypeProductModel : BaseNopEntityModel
    {
        public int ElevStopTypeId { get; set; }

        /// <summary>
        /// ProductName is a display value shown beside this key.
        /// </summary>
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.Product")]
        public string ProductName { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.FromWarehouse")]
        public bool FromWarehouse { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.FromOutside")]
        public bool FromOutside { get; set; }

        /// <summary>
        /// Position of this product within the stop type's product list.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }
    }
}
