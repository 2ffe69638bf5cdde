/*
 * Holds one language's version of a quote's title, header title and header text for the admin
 * editor. Each field's label comes from its resource key, and LanguageId ties the instance to a
 * language, as ILocalizedLocaleModel requires.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a quote localized model
    /// </summary>
    public partial record ElevQuoteLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Identifies the language that the three text values below are written in.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.HeaderTitle")]
        public string HeaderTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Header")]
        public string Header { get; set; }


        #endregion
    }
}
