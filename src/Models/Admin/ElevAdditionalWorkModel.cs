/*
 * Admin form model for an additional work, holding its default texts and one localized copy per
 * language in Locales. It also nests a search model for listing that work's detail items, so one
 * form can show the work and its details together.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevAdditionalWorkModel : BaseNopEntityModel, ILocalizedModel<ElevAdditionalWorkLocalizedModel>
    {
        #region Ctor

        public ElevAdditionalWorkModel()
        {
            // Both members are created here, so a new model has an empty locale list and a default
            // search model rather than null references.
            Locales = new List<ElevAdditionalWorkLocalizedModel>();
            ElevAdditionalWorkDetailSearchModel = new ElevAdditionalWorkDetailSearchModel();
        }

        #endregion Ctor

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.PaymentCondition")]
        public string PaymentCondition { get; set; }

        public IList<ElevAdditionalWorkLocalizedModel> Locales { get; set; }

        public ElevAdditionalWorkDetailSearchModel ElevAdditionalWorkDetailSearchModel { get; set; }

        #endregion Properties
    }
}
