/*
 * Holds one language's translated name and description for a corporation, tied to that language
 * through LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevCorporationLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Tells which language the Name and FullDecription values belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDecription { get; set; }
    }
}
