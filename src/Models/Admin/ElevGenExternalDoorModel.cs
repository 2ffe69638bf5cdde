/*
 * Carries an external door record between the admin pages and the code that loads and saves it. It
 * holds the door's name, description, linked product, build, width, height and door type, plus
 * per-language translations in Locales and the door-type choices for a drop-down. The constructor
 * leaves both lists empty, so a caller must fill AvailableElevDoorTypes and Locales before a view
 * can show them.
 */
using System.Collections.Generic;
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenExternalDoorModel : BaseNopEntityModel, ILocalizedModel<ElevGenExternalDoorLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Creating both lists here means a newly built model never hands out null collections, so
        /// code can add to them or loop over them at once. A setter can still replace either list
        /// later.
        /// </summary>
        public ElevGenExternalDoorModel()
        {
            Locales = new List<ElevGenExternalDoorLocalizedModel>();
            AvailableElevDoorTypes = new List<SelectListItem>();
        }
        #endregion

        #region Properties

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductNumber")]
        public int ProductId { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductName")]
        public string ProductName { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_door.BuildOf")]
        public string BuildOf { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Width")]
        public decimal Width { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Height")]
        public decimal Height { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_door.ElevDoorTypeId")]
        public int ElevDoorTypeId { get; set; }

        /// <summary>
        /// Text for the door type whose id is ElevDoorTypeId; nothing in this model keeps the two
        /// values in step.
        /// </summary>
        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_door.ElevDoorTypeId")]
        public string ElevDoorTypeName { get; set; }

        public IList<SelectListItem> AvailableElevDoorTypes { get; set; }
        public IList<ElevGenExternalDoorLocalizedModel> Locales { get; set; }
        #endregion
    }
}
