/*
 * Admin edit model for an ElevManufactureOf record. It combines the entity id from
 * BaseNopEntityModel, a name and a description, and per-language copies of those two fields in
 * Locales.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevManufactureOfModel : BaseNopEntityModel, ILocalizedModel<ElevManufactureOfLocalizedModel>
    {

        #region Ctor

        public ElevManufactureOfModel()
        {
            // Locales starts as an empty list rather than null, so code can enumerate it or add to
            // it before any language entries exist.
            Locales = new List<ElevManufactureOfLocalizedModel>();
        }
        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        /// <summary>
        /// Each entry's Name and FullDescription stand for the fields above in the language given
        /// by that entry's LanguageId.
        /// </summary>
        public IList<ElevManufactureOfLocalizedModel> Locales { get; set; }
        #endregion

    }
}
