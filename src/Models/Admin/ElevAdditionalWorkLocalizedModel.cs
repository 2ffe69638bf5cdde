/*
 * Per-language texts for an additional work, namely a name, a short description, a full
 * description and payment conditions. They are keyed by LanguageId so that each entry in the
 * parent model's Locales list holds exactly one language's values.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevAdditionalWorkLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.DescriptionWithKeyWords")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.PaymentCondition")]
        public string PaymentCondition { get; set; }

        #endregion Properties
    }
}
