using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevOperationDevice model
    /// </summary>
    public partial record ElevOperationDeviceModel : BaseNopEntityModel, ILocalizedModel<ElevOperationDeviceLocalizedModel>
    {
        #region Ctor

        public ElevOperationDeviceModel()
        {
            // Starts empty so the view and binder can add one entry per language without a null
            // check.
            Locales = new List<ElevOperationDeviceLocalizedModel>();
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// Gets or sets the component name
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the component description.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        /// <summary>
        /// Required by ILocalizedModel; each entry holds the translated name and description for
        /// its LanguageId.
        /// </summary>
        public IList<ElevOperationDeviceLocalizedModel> Locales { get; set; }
        #endregion Properties
    }

    public partial record ElevOperationDeviceLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }
       
        /// <summary>
        /// Reuses the main Name resource key so both fields show the same label.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }
    }

}
