/*
 * Holds one language's translated name and description for an elev type in the admin area, with
 * field labels taken from locale resource keys.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevTypeLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies which language the translated values below belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string? FullDescription { get; set; }
    }
}
