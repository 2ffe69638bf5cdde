/*
 * Search filter for the guids-and-hook list: SearchTitle adds a title filter to BaseSearchModel's
 * paging fields.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenGuidsAndHookSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
        public string SearchTitle { get; set; }
    }
}
