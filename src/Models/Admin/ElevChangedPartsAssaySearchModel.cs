using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a changed parts assay search model
/// </summary>
public record ElevChangedPartsAssaySearchModel : BaseSearchModel
{
    /// <summary>
    /// Gets or sets the assay title
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.SearchTitle")]
    public string SearchTitle { get; set; }

    /// <summary>
    /// Gets or sets the value indicating whether the assay is approved by the customer
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.SearchCustomerApproved")]
    public bool CustomerApproved { get; set; }
}
