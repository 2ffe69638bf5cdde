/*
 * Backs the admin editor for one internal plate. Name and Description hold the base text, and
 * Locales holds per-language overrides. ProductId and ProductName tie the plate to a single
 * product.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenInternalPlateModel : BaseNopEntityModel, ILocalizedModel<ElevGenInternalPlateLocalizedModel>
    {
        public ElevGenInternalPlateModel()
        {
            // Starts empty so locales can be appended without a null check.
            Locales = new List<ElevGenInternalPlateLocalizedModel>();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// Labelled as a product number, though it stores the product's integer Id.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductNumber")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductName")]
        public string ProductName { get; set; }

        public IList<ElevGenInternalPlateLocalizedModel> Locales { get; set; }
    }
}
