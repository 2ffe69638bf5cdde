/*
 * Holds the title filter for the admin list of elev contract extensions, plus paging fields
 * inherited from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionSearchModel : BaseSearchModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
