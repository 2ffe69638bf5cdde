/*
 * Carries one language's translated Name, Description and FullDescription for a general condition,
 * and each label is drawn from the plugin's locale resources.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a general condition localized model
    /// </summary>
    public record GalmeRenGeneralConditionLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties


        /// <summary>
        /// Ties these three strings to the language they are written in.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        #endregion
    }
}
