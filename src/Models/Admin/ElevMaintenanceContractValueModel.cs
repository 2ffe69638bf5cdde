/*
 * Holds a maintenance contract value for admin editing: its name, the untaxed sum, the tax, the
 * taxed total and the price written as text. It also holds the per-language names, through
 * ILocalizedModel, and an embedded search model for listing its detail rows.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a maintenance contract value model
/// </summary>
public record ElevMaintenanceContractValueModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractValueLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Creating the locale list and the nested search model up front lets a fresh instance be
    /// rendered or bound without null checks.
    /// </summary>
    public ElevMaintenanceContractValueModel()
    {
        Locales = new List<ElevMaintenanceContractValueLocalizedModel>();
        ElevMaintenanceContractValueDetailSearchModel = new ElevMaintenanceContractValueDetailSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.SumWithoutTax")]
    public decimal SumWithoutTax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.Tax")]
    public decimal Tax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.TotalWithTax")]
    public decimal TotalWithTax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.WrittenPrice")]
    public string WrittenPrice { get; set; }

    /// <summary>
    /// Each entry carries one language's translated Name, keyed by its LanguageId.
    /// </summary>
    public IList<ElevMaintenanceContractValueLocalizedModel> Locales { get; set; }

    /// <summary>
    /// Nesting the detail search here lets the edit page filter the detail rows alongside the
    /// parent's own fields.
    /// </summary>
    public ElevMaintenanceContractValueDetailSearchModel ElevMaintenanceContractValueDetailSearchModel { get; set; }

    #endregion
}


/// <summary>
/// Represents a maintenance contract value model-localized part
/// </summary>
public record ElevMaintenanceContractValueLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Marks which language the translated Name in this entry applies to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    #endregion
}
