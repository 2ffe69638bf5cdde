/*
 * Holds one language's translation of a contract condition's text, and each entry sits in the
 * condition model's Locales list, keyed by LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceContractConditionLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContractCondition.Condition")]
        public string Condition { get; set; }

        #endregion
    }
}
