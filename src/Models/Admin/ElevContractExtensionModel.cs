/*
 * Backs the admin create and edit form for an elev contract extension. It holds the
 * default-language texts, an optional UTC extension date and the chosen contract. It also holds
 * the dropdown of contracts to pick from and one ElevContractExtensionLocalizedModel per language
 * in Locales. Id comes from BaseNopEntityModel.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionModel : BaseNopEntityModel, ILocalizedModel<ElevContractExtensionLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Both lists start empty rather than null, so a new model can be filled or rendered without
    /// null checks.
    /// </summary>
    public ElevContractExtensionModel()
    {
        Locales = new List<ElevContractExtensionLocalizedModel>();
        AvailableElevContracts = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Nullable, so the form may leave the extension date unset.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ExtensionDateUtc")]
    public DateTime? ExtensionDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Greeting")]
    public string Greeting { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Opening")]
    public string Opening { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Footer")]
    public string Footer { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ContractId")]
    public int ContractId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ContractId")]
    public string ContractName { get; set; }

    /// <summary>
    /// Options for choosing ContractId; it starts empty and nothing here fills it.
    /// </summary>
    public IList<SelectListItem> AvailableElevContracts { get; set; }

    public IList<ElevContractExtensionLocalizedModel> Locales { get; set; }

    #endregion
}
