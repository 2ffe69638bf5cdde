/*
 * Carries one language's translated Name and Description, tagged with the LanguageId they belong
 * to.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenGuidsAndHookLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        /// <summary>
        /// Uses the same label key as the main model's Name field.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

    }
}
