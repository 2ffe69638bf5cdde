/*
 * Holds one language's translated name and description for an elev stop type in the admin area,
 * with field labels taken from locale resource keys.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevStopTypeLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies which language the translated values below belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        /// <summary>
        /// The description is declared nullable, so a translation may leave it unset while still
        /// giving a name.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string? FullDescription { get; set; }
    }
}
