/*
 * Holds one language's translated title and written-out tax-inclusive total for a dismissal
 * notice, tagged by LanguageId with the language it belongs to, so an admin form can edit
 * per-language values side by side.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevDismissalNoticeLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTaxWritten")]
        public string TotalWithTaxWritten { get; set; }

        #endregion
    }
}
