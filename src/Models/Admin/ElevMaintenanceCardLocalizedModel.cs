/*
 * Carries one language's Name and Description for a maintenance card, so an admin edit form can
 * hold one such entry per language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a elev maintenance card localized model
    /// </summary>
    public record ElevMaintenanceCardLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Ties this entry's Name and Description to one language.
        /// </summary>
        public int LanguageId { get; set; }

        #region  Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.Description")]
        public string Description { get; set; }
        #endregion
    }
}
