/*
 * Holds one language's translation of an ElevManufactureOf record's name and description.
 * ElevManufactureOfModel keeps one of these per language in its Locales list.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevManufactureOfLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the language identifier.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        /// <summary>
        /// This is labelled with the Description resource key, as the matching field on the parent
        /// model is.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }
        #endregion
    }
}
