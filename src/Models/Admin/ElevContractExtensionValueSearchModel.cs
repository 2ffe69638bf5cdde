/*
 * Search filters for the contract extension value list, adding a title text to the base search
 * fields.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionValueSearchModel  : BaseSearchModel
{
    #region properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
