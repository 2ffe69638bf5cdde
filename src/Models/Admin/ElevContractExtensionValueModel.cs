/*
 * Admin view model for creating or editing a contract extension value. It carries the value's
 * name, description, amounts and written price, the corporation and extension it links to, its
 * per-language texts and a nested installments search.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a contract extension value model
/// </summary>
public record ElevContractExtensionValueModel : BaseNopEntityModel, ILocalizedModel<ElevContractExtensionValueLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// The constructor starts all lists and the nested search model empty rather than null, so
    /// views and binding can use them before anything fills them.
    /// </summary>
    public ElevContractExtensionValueModel()
    {
        Locales = new List<ElevContractExtensionValueLocalizedModel>();
        AvailableElevContractExtensions = new List<SelectListItem>();
        AvailableCorporations = new List<SelectListItem>();
        ElevContractExtensionValueInstallmentsSearchModel = new ElevContractExtensionValueInstallmentsSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    
    /// <summary>
    /// Amount before tax. Nothing in this model enforces its relation to Tax or TotalWithTax.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.SumWithoutTax")]
    public decimal SumWithoutTax { get; set; }

    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTax")]
    public decimal TotalWithTax { get; set; }

    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Tax")]
    public decimal Tax { get; set; }

    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTaxWritten")]
    public string WrittenPrice { get; set; }
    

    //Additional Data

    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CorporateId")]
    public int CorporateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension")]
    public int ContractExtensionId { get; set; }

    
    /// <summary>
    /// Dropdown options for picking ContractExtensionId. The constructor leaves this list empty.
    /// </summary>
    public IList<SelectListItem> AvailableElevContractExtensions { get; set; }
    
    /// <summary>
    /// Dropdown options for picking CorporateId.
    /// </summary>
    public IList<SelectListItem> AvailableCorporations { get; set; }
    
    /// <summary>
    /// Holds the localized Name, Description and WrittenPrice values, each tagged with its
    /// LanguageId.
    /// </summary>
    public IList<ElevContractExtensionValueLocalizedModel> Locales { get; set; }

    /// <summary>
    /// Nested search model for this value's installments.
    /// </summary>
    public ElevContractExtensionValueInstallmentsSearchModel ElevContractExtensionValueInstallmentsSearchModel { get; set; }

    #endregion
}
