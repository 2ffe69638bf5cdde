/*
 * Holds one language's translated visit notes, and LanguageId ties each entry to a language within
 * the visit model's Locales list.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceCardVisitsLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.Notes")]
        public string Notes { get; set; }

        #endregion
    }
}
