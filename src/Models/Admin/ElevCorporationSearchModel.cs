/*
 * Adds a single corporation-name text filter to the paging fields inherited from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevCorporationSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchCorporation")]
        public string SearchElevCorporationName { get; set; }
       
    }
}
