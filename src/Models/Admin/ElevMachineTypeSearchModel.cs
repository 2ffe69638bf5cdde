/*
 * Holds the admin list's search criteria: a title filter added to the fields inherited from
 * BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMachineTypeSearchModel : BaseSearchModel
    {
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
        public string SearchTitle { get; set; }
    }
}
