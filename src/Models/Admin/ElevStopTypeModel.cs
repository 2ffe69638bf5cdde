/*
 * Admin edit model for an elevator stop type, holding a name, a full description, per-language
 * copies and a nested product search model, each list or nested model created in the constructor.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an elevator stop type model
    /// </summary>
    public partial record ElevStopTypeModel : BaseNopEntityModel, ILocalizedModel<ElevStopTypeLocalizedModel>
    {
        #region Ctor

        public ElevStopTypeModel()
        {
            Locales = new List<ElevStopTypeLocalizedModel>();
            // Created up front so the nested search model is never null when the edit model is
            // first built.
            ElevStopTypeProductSearchModel = new ElevStopTypeProductSearchModel();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        /// <summary>
        /// Starts as an empty list, with each localized entry tied to one language.
        /// </summary>
        public IList<ElevStopTypeLocalizedModel> Locales { get; set; }

        public ElevStopTypeProductSearchModel ElevStopTypeProductSearchModel { get; set; }

        #endregion
    }
}
