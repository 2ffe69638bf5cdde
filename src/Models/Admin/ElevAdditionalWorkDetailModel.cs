/*
 * Admin form model for one detail item under an additional work, carrying its cost, sort position
 * and per-language texts. Field labels are looked up from localization resource keys through
 * NopResourceDisplayName.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevAdditionalWorkDetailModel : BaseNopEntityModel, ILocalizedModel<ElevAdditionalWorkDetailLocalizedModel>
    {
        #region Ctor

        public ElevAdditionalWorkDetailModel()
        {
            // Starts with an empty list, not null, so a new model has somewhere to put
            // per-language entries before any are added.
            Locales = new List<ElevAdditionalWorkDetailLocalizedModel>();
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// Holds the Id of the additional work record this detail item is attached to.
        /// </summary>
        public int ElevAdditionalWorkId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CostWithTax")]
        public decimal CostWithTax { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        public IList<ElevAdditionalWorkDetailLocalizedModel> Locales { get; set; }

        #endregion Properties
    }
}
