/*
 * Search criteria for the admin list of emergency-security records: BaseSearchModel supplies the
 * paging values, and SearchTitle adds one title string to search on.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenEmergencySecuritySearchModel : BaseSearchModel
    {
        #region Properties

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
        public string SearchTitle { get; set; }
        #endregion
    }
}
