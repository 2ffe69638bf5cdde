using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an GalmeRen install localized model
    /// </summary>
    public record GalmeRenInstallLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Selects the language whose translated Name, Description and Body this entry carries. The
        /// untranslated values sit on GalmeRenInstallModel.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
        public string Body { get; set; }

      
        #endregion
    }
}
