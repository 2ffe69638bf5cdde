/*
 * Admin edit model for an elevator stop reason, carrying a name, a full description and a list of
 * per-language copies of both through the nopCommerce localized model interfaces.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;


namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevStopResonModel : BaseNopEntityModel, ILocalizedModel<ElevStopResonLocalizedModel>
    {
        #region Ctor

        public ElevStopResonModel()
        {
            // Starts empty rather than null, so code can add or read localized entries without a
            // check.
            Locales = new List<ElevStopResonLocalizedModel>();

        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDesription { get; set; }

        /// <summary>
        /// Each entry is tied to one language by its LanguageId.
        /// </summary>
        public IList<ElevStopResonLocalizedModel> Locales { get; set; }

        #endregion
    }

    public partial record ElevStopResonLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        /// <summary>
        /// Uses the same resource keys as the main model, so localized fields get the same labels.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDesription { get; set; }

 
        #endregion
    }
}
