using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevOperationMethod model
    /// </summary>
    public partial record ElevOperationMethodModel : BaseNopEntityModel, ILocalizedModel<ElevOperationMethodLocalizedModel>
    {
        #region Ctor

        public ElevOperationMethodModel()
        {
            // Created empty here so per-language entries can be appended and iterated without null
            // checks.
            Locales = new List<ElevOperationMethodLocalizedModel>();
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
        /// One entry per language, matched by LanguageId, carrying that language's name and
        /// description.
        /// </summary>
        public IList<ElevOperationMethodLocalizedModel> Locales { get; set; }
        #endregion Properties
    }

    public partial record ElevOperationMethodLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        /// <summary>
        /// Same resource keys as the main model, so translated fields share its labels.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }
    }
}
