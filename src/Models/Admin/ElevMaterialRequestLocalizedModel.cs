/*
 * Per-language record holding the localized Title of a material request, with LanguageId naming
 * the language it belongs to.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevMaterialRequestLocalizedModel  : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
        public string Title { get; set; }
    }
}
